/*
 * Spins the tyre about its local Z axis at 2500 degrees per second.
 */
using UnityEngine;

public class Controller_RotateTyre : MonoBehaviour
{
	void Start()
	{

	}


	void Update()
	{
		transform.Rotate( Vector3.forward * 2500 * Time.deltaTime );
	}
}
