/*
 * Pickup point: when the car stops inside its trigger and has room, it passes its id to
 * Controller_PickDrop.ActivateDropPoint, counts the customer as aboard, and deactivates itself.
 */
using UnityEngine;

public class Controller_CustomerLocation : MonoBehaviour 
{	
	public int id;
	
	private bool isNew;
	
	private Transform arrowRed;
	
	void Start () 
	{
		// Needs a child named arrow_red, which Update spins.
		arrowRed = transform.FindChild("arrow_red").GetComponent<Transform>();
	}
	
	void OnEnable()
	{
		isNew = true;
	}
	void onDisable() 
	{
		isNew = false;
	}
	
	void Update () 
	{
		arrowRed.Rotate(Vector3.up * 50 * Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider other)
	{
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.transform.parent != null)
		{
			if(other.transform.parent.name == "Car")
			{	
				// Pickup happens only while currentCustomerCount is below maxCustomerCount; isNew
				// allows one pickup per activation.
				if(other.transform.parent.rigidbody.velocity.magnitude < 1 && Controller_StaticValues.currentCustomerCount < Controller_StaticValues.maxCustomerCount && isNew)
				{				
					isNew = false;
				
					GameObject.Find("Controller_PickDrop").transform.GetComponent<Controller_PickDrop>().ActivateDropPoint(id);
					
					Controller_StaticValues.currentCustomerCount ++;
					Controller_StaticValues.totalPickAvailable --;
					
					NGUITools.SetActive(this.gameObject,false);
				}
			}
		}
	}	
}
