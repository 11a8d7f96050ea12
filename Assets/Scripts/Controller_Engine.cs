/*
 * Empty component: its Start and Update do nothing.
 */
using UnityEngine;

public class Controller_Engine : MonoBehaviour 
{	
	void Start () 
	{	
	}
	
	void Update () 
	{
	
	}
}
