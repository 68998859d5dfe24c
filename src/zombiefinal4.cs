using UnityEngine;
using System.Collections;

/// <summary>
/// Zombie that chases the Player-tagged object with a NavMeshAgent, attacks within stopDistance,
/// takes per-weapon damage and may drop a kit on death.
/// </summary>
[System.Serializable]
public class zombiefinal4 : MonoBehaviour {

	public Transform target;
	public int healtzombie = 100;
	public bool isChasing = true;
	public bool isAttacking;
	public NavMeshAgent NavComponent;
	public Transform thisObject;
	public int stopDistance;
	public Transform headcollider; // riferimento al collider con la testa;
	public int timeToAttack;
	public string damageAnimName;
	public string deathAnimName;
	public UnityScript.Lang.Array walkarray = new UnityScript.Lang.Array(new object[] {"walk01", "walk02", "walk03", "walk04", "walk05", "walk06"}); //animazioni casuali di movimento dalla tabella
	public Transform[] meleearray; //tabella con le tipologie di melee
	public System.Object meleerandom; //random tra le tipologie di melee
	public System.Object randomwalk; //random per le animazioni
	public UnityScript.Lang.Array attackarray = new UnityScript.Lang.Array(new object[] {"attack01", "attack02", "attack03"}); //animazioni casuali di attacco dalla tabella
	public System.Object  randomattack;
	public int curDistance; //distanza dal giocatore
	public bool deathplayed; // controllo variabile morte
	public RaycastHit hit;
	/// <summary>
	/// Seconds between damage messages sent to the player.
	/// </summary>
	public int fireRate = 3;
	private float nextFire;
	public Transform demageplayer;
	public Transform medikit;
	public Transform ammokit;
	public moneySCR money;

	void  Awake (){
		thisObject = transform;
	}
	void  Start (){
			
		// A moneySCR must exist in the scene, or money is null and the first paid hit throws.
		money = ((moneySCR) FindObjectOfType(typeof(moneySCR)));
		
		//variabili random movimenti
			demageplayer = GameObject.Find("Capsule").transform;
	 		// Integer Random.Range excludes its maximum, so this index is 0 to 5, randomattack is
	 		// 0 to 2 and meleerandom is 0 to 3.
	 		randomwalk = Random.Range(0, 6);
		 	randomattack = Random.Range(0, 3);
	 		meleerandom = Random.Range(0, 4);
	 		// meleearray needs at least four entries.
	 		meleearray[(int)meleerandom].active = true; //random attivazione melee
			target = GameObject.FindWithTag ("Player").transform; //seleziona collider del player
		NavComponent = (NavMeshAgent)transform.GetComponent(typeof(NavMeshAgent));
		NavComponent.speed = Random.Range(2.0f, 5.0f); //random velocita di moviemnto
		
		}
	void FixedUpdate (){
		
			// Truncated to whole units: 2.9 becomes 2. The zombie attacks while the real distance
			// is below stopDistance + 1.
			curDistance = (int)Vector3.Distance (target.position, thisObject.position); //restituisce la distanza tra player e zombie
	
			NavComponent.stoppingDistance = stopDistance; //restituisce la distanza di stop
					
				//avvicinamento player 		
				if (curDistance <= stopDistance){
					isChasing = false;
					isAttacking = true;}
					
				if (curDistance > stopDistance){
					isChasing = true;
					isAttacking = false;}
				
					//caso player in inseguimento
					if(isChasing && deathplayed == false){
						NavComponent.SetDestination (target.position); // destinazione del NavComponent verso player
						NavComponent.Resume (); // esegui
						thisObject.animation.CrossFade((string)walkarray[(int)randomwalk]); 	//movimento random dalla variabile random walk
					}
		
					if(isChasing == false){
						NavComponent.Stop();} //blocca i movimenti dello zombie
					
					//caso attacco
					if(isAttacking && deathplayed == false){
					thisObject.LookAt(target); //guarda il player
					thisObject.animation.CrossFade((string)attackarray[(int)randomattack]);	//attacco suona randomicamente secondo variabile randomattack;
					
					// relativo danno
					if (Time.time > nextFire) 
					{    
	                 nextFire = Time.time + fireRate;
                     Debug.Log("colpito");
                     // Without SendMessageOptions, Unity logs an error if nothing on Capsule
                     // handles "zombie4".
                     demageplayer.SendMessage ("zombie4");
	                 }
					
					// The coroutine only waits, and this step carries on without pausing.
					StartCoroutine(waitFunction());
					
					}
					
					//condizione di morte 
					if(healtzombie <= 0 && deathplayed == false){
					// death sets deathplayed before its first yield, so later steps do not start
					// it again.
					StartCoroutine(death());}
	}
	
	//tempo passaggio da un attacco all'altro
	IEnumerator waitFunction() {
		yield return new WaitForSeconds(timeToAttack);
	}
	
	// DANNO CON PISTOLA CORPO
	public IEnumerator damagepistol (){
		
		
		  // Damage per hit, body/head: pistol 15/20, AK47 5/20, AEK 10/30, SPAS12 15/30. Body hits
		  // pay 10 and head hits 50, 0.7 s later. Health can drop below zero; FixedUpdate handles
		  // death.
		  healtzombie -= 15; // sottrae vita ;
		  // PlayQueued waits for the current clip. AK47 and AEK start the damage clip only if it
		  // is not playing, and SPAS12 restarts it.
		  thisObject.animation.PlayQueued(damageAnimName);
		  // Needs a legacy ParticleEmitter on this object. Emission stays on for 0.7 s per hit.
		  particleEmitter.emit = true;
		  yield return new WaitForSeconds(0.7f);
		  money.moneyadd(10);
		  particleEmitter.emit = false;
		  Debug.Log("colpocorpo ricevuto vita:" + healtzombie);
	}
	
	// DANNO CON PISTOLA TESTA
	public IEnumerator PistolHeadDamage (){
		
		
		  healtzombie -= 20; // sottrae vita ;
		  // After the first pistol head hit the head collider stays disabled for the rest of this
		  // zombie's life.
		  headcollider.collider.enabled = false;
		  particleEmitter.emit = true;
		  yield return new WaitForSeconds(0.7f);
		  money.moneyadd(50);
		  particleEmitter.emit = false;
		  Debug.Log("colpoTesta ricevuto vita:" + healtzombie);
	}
	
	// DANNO CON AK47 CORPO
	public IEnumerator damageak47 (){
		
		
		  healtzombie -= 5; // sottrae vita ;
		  	if(!animation.IsPlaying(damageAnimName)){
	 		thisObject.animation.Play(damageAnimName);}
		  particleEmitter.emit = true;
		  yield return new WaitForSeconds(0.7f);
		  money.moneyadd(10);
		  particleEmitter.emit = false;
		  Debug.Log("colpocorpo ricevuto vita:" + healtzombie);
		  }
		  
	// DANNO CON AK47 TESTA
	public IEnumerator Ak47HeadDamage (){
		
		
		  healtzombie -= 20; // sottrae vita ;
		  	if(!animation.IsPlaying(damageAnimName)){
	 		thisObject.animation.Play(damageAnimName);}
		  particleEmitter.emit = true;
		  yield return new WaitForSeconds(0.7f);
		  money.moneyadd(50);
		  particleEmitter.emit = false;
		  Debug.Log("colpoTesta ricevuto vita:" + healtzombie);
		  }	  
	
	// DANNO CON AEK
	public IEnumerator aek (){
		
		
		  healtzombie -= 10; // sottrae vita ;
		  	if(!animation.IsPlaying(damageAnimName)){
	 		thisObject.animation.Play(damageAnimName);}
		  particleEmitter.emit = true;
		  yield return new WaitForSeconds(0.7f);
		  money.moneyadd(10);
		  particleEmitter.emit = false;
		  }
		  
	// DANNO CON AEK TESTA	  
	public IEnumerator aekHeadDamage (){
		
		
		  healtzombie -= 30; // sottrae vita ;
		  	if(!animation.IsPlaying(damageAnimName)){
	 		thisObject.animation.Play(damageAnimName);}
		  particleEmitter.emit = true;
		  yield return new WaitForSeconds(0.7f);
		  particleEmitter.emit = false;
		  money.moneyadd(50);
		  Debug.Log("colpoTesta ricevuto vita:" + healtzombie);
		  }	  
	
	// DANNO CON SPAS12 CORPO
	public IEnumerator damagespas12 (){
		
		
		  healtzombie -= 15; // sottrae vita ;
		  thisObject.animation.Play(damageAnimName);
		  particleEmitter.emit = true;
		  yield return new WaitForSeconds(0.7f);
		  particleEmitter.emit = false;
		  money.moneyadd(10);
		  
	}
	
	// DANNO CON LO SPAS12 TESTA 
	public IEnumerator spas12HeadDamage (){
		
		
		  healtzombie -= 30; // sottrae vita;
		  thisObject.animation.Play(damageAnimName);
		  particleEmitter.emit = true;
		  yield return new WaitForSeconds(0.7f);
		  money.moneyadd(50);
		  particleEmitter.emit = false;
		  
	}
	
	
	//MORTE
	IEnumerator death (){
		
		// Paid on top of the reward for the killing hit.
		money.moneyadd(50);
		
		//disattiva i collider per evitare lo spawn di piu corpi
		thisObject.collider.enabled = false;
		headcollider.collider.enabled = false;
		
		deathplayed = true; // per evitare il rientro nel metodo fixed update
		// With stopDistance equal to curDistance the zombie counts as in range, so FixedUpdate
		// keeps calling Stop on the agent.
		stopDistance = curDistance; //per bloccare lo zombie
		target = GameObject.FindWithTag ("Player").transform; //seleziona collider del player
		target.BroadcastMessage ("Enemydeath", 1);
		thisObject.animation.Play(deathAnimName); // avvio animazione
		
		//bonus munizioni
		if(Random.Range(0, 10) >= 3){
		var bonusrandom = Random.Range(0, 10);
		Debug.Log(bonusrandom);
			if(bonusrandom >= 5)
			Instantiate(medikit, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+1 , gameObject.transform.position.z), Quaternion.identity); //istanzia un medikit
			if(bonusrandom < 5)
			Instantiate(ammokit, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+1 , gameObject.transform.position.z), Quaternion.identity); //istanzia un ammokit
		}
		
		// Also outlasts the 0.7 s damage coroutines, so their payouts run before Destroy.
		yield return new WaitForSeconds (3); // aspetta fine animazione;
		Debug.Log(gameObject.transform.localPosition);		
		Destroy(gameObject); // distrugge il gameobject
	}

}
