using UnityEngine;



public class Controller_TouchStick : MonoBehaviour
{
	
	public TouchController ctrl;
	/// <summary>
	/// Horizontal axis of stick 0, rewritten every frame for other scripts to read.
	/// </summary>
	public static float value;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		//To get the mobile controller script
    TouchStick stick = ctrl.GetStick(0);
    
	//to get the stick input value
	value = stick.GetAxis ("Horizontal");
	}
	
	
}
