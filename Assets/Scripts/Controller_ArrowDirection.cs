/*
 * Turns this object each frame to face destination_Transform, but only while that target's
 * GameObject is active.
 */
using UnityEngine;

public class Controller_ArrowDirection : MonoBehaviour {
	
	public Transform destination_Transform;
	public Transform source_Transform;
	
	void Start () {
	}
	
	void Update () 
	{
		if(NGUITools.GetActive(destination_Transform.gameObject))
		{
			this.transform.LookAt(destination_Transform);
		}
	}
}
