/*
 * Loads the scene named level2 when Main is called.
 */
using UnityEngine;

[System.Serializable]
public class testforgui : MonoBehaviour
{
    public void  Main (){
Application.LoadLevel("level2") ; 
	}

}
