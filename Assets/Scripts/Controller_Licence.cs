using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so this component has no runtime behaviour.
/// </summary>
public class Controller_Licence : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
