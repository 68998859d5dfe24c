/*
 * Moves this object straight toward Player at speed, stopping to attack within Attackdist and
 * otherwise resuming the speed saved in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class zombiewalk : MonoBehaviour {
	
	public float Attackdist = 5.0f;
	public Transform Player;
	public AnimationClip MoveAnim;
	public AnimationClip AttackAnim;
	public float speed = 0.0f;
	public float damage = 5.0f;
	public Transform _me;
	private float tempspeed;
	private bool attacking;
	void Start() {
	tempspeed = speed;
		// Falls back to this object's own transform when _me is unset.
		if(!_me)
			_me = transform;
		
		// The move clip loops, while the attack clip plays once per Attack call.
		animation[MoveAnim.name].wrapMode = WrapMode.Loop;
		animation[AttackAnim.name].wrapMode = WrapMode.Once;
	}
	void Update () {
		_me.LookAt(Player);
		_me.position += _me.forward * speed * Time.deltaTime;
		
		if(Vector3.Distance(_me.position, Player.position) <= Attackdist){
			speed = 0;
			// One Attack at a time, each sending damage 0.5 s after it starts.
			if(!attacking)
				StartCoroutine(Attack());
		} else {
			// Restores the speed that was zeroed while in range.
			speed = tempspeed;
			_me.animation.Play(MoveAnim.name);
		}
	}
	
IEnumerator Attack () {
	attacking = true;
	yield return new WaitForSeconds(0.5f);
	_me.animation.Play(AttackAnim.name);
	Player.SendMessage("TakeDamage", damage, SendMessageOptions.DontRequireReceiver);
	attacking = false;
}
	
}
