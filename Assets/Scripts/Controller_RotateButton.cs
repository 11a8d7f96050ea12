/*
 * Spins its object every frame by an amount scaled by 80 per second of frame time.
 */
using UnityEngine;

public class Controller_RotateButton : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
		transform.Rotate (transform.forward * 80 * Time.deltaTime);
	}
}
