// Stand-in for the engine's mobile sample touch pad (Joystick), outside code: not that sample. It sits on
// a GUITexture pad; position is the offset of a touch on the pad from the pad's centre over half the
// pad's size, clamped to -1..1, and zero while no touch is on it.
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
    public Vector2 position;

    void Update()
    {
        Rect pad = guiTexture.pixelInset;
        position = Vector2.zero;
        foreach (Touch touch in Input.touches)
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && guiTexture.HitTest(touch.position))
                position = new Vector2(Mathf.Clamp((touch.position.x - pad.center.x) / (pad.width / 2), -1f, 1f),
                                       Mathf.Clamp((touch.position.y - pad.center.y) / (pad.height / 2), -1f, 1f));
    }
}
