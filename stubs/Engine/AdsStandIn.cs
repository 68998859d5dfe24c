// Stand-in for the ad service that applicadamage calls with "callads" when the player dies: not an ad
// service. It only prints that an ad would show.
using UnityEngine;

public class AdsStandIn : MonoBehaviour
{
    void callads()
    {
        Debug.Log("ads stand-in: an ad would show now");
    }
}
