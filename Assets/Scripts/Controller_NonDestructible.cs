/*
 * Once Start runs, keeps this object alive across scene loads.
 */
using UnityEngine;

public class Controller_NonDestructible : MonoBehaviour {
	
    private void Start () {
		
		DontDestroyOnLoad(this);
		
	}
}
