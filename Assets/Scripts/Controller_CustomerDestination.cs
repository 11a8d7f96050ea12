/*
 * Drop-off point for a carried customer. When the car stops inside its trigger, it pays the fare,
 * adds score and round time, updates the shared counters in Controller_StaticValues, and
 * deactivates itself. The rewards depend on cat, which is read once in Start.
 */
using UnityEngine;

public class Controller_CustomerDestination : MonoBehaviour 
{
	public byte cat = 1;
	
	private int customerFare = 10;
	private int score = 10;
	private int time = 10;
	
	void Start () 
	{
		// A cat of 1, 2 or 3 gives fare/score/time of 20/50/10, 40/90/20 or 60/150/30; any other
		// value keeps the field defaults of 10/10/10.
		switch(cat)
		{
			case 1:
				customerFare = 20;
				score = 50;
				time = 10;
			break;
			
			case 2:
				customerFare = 40;
				score = 90;
				time = 20;
			break;
			
			case 3:
				customerFare = 60;
				score = 150;
				time = 30;
			break;
		}
	}
	
	bool isNew;
	void OnEnable()
	{
		// Reactivation re-arms the point so it can complete one more drop.
		isNew = true;
	}
	void onDisable() 
	{
		isNew = false;
	}
	
	void Update () 
	{
		transform.Rotate(Vector3.up * 50 * Time.deltaTime);
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.transform.parent != null)
		{
			if(other.transform.parent.name == "Car")
			{	
				// A speed under 1 means the car has stopped; isNew limits each activation to one
				// drop, even though OnTriggerStay fires every physics step.
				if(other.transform.parent.rigidbody.velocity.magnitude < 1 && isNew)
				{
					isNew = false;
					
					
					Controller_StaticValues.whatIsCarDoing = Controller_StaticValues.NOTHING;
					Controller_StaticValues.isCarHasCust = false;
					Controller_StaticValues.currentCustomerCount --;
					Controller_StaticValues.totalDropAvailable --;
						
					Controller_StaticValues.totalDelivery ++;
						
					Controller_StaticValues.currentMoney += customerFare;
					Controller_StaticValues.currentScore += score;
					Controller_StaticValues.currentRound_TimeLimit += time;
					
					// A prompt that is already showing keeps its value, so a second drop before it
					// clears does not replace the amount shown.
					if(!Controller_StaticValues.showMoneyPrompt)
					{
						Controller_StaticValues.moneyPromptValue = customerFare;
						Controller_StaticValues.showMoneyPrompt = true;
					}
	
					NGUITools.SetActive(this.gameObject,false);
				}
			}
		}
	}
	
	public void ShowScorePrompt()
	{
		Controller_StaticValues.showScorePrompt = true;				
	}
}
