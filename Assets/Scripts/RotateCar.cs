using UnityEngine;

public class RotateCar : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}
	

	// Update is called once per frame
	void Update()
	{
		// Turns 10 degrees per second about local Y, independent of frame rate.
		transform.Rotate( Vector3.up * 10 * Time.deltaTime );
	}
}
