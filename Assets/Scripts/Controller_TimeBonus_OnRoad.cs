/*
 * A road pickup adds ten seconds to the shared round time limit when a car enters its trigger,
 * then hides by disabling its collider and renderer. The collider's enabled flag serves as the
 * collected state that LateUpdate and FixedUpdate both read. FixedUpdate compares the shared clock
 * with regenrateTime and shows the pickup again once the gap has passed.
 */
using UnityEngine;

public class Controller_TimeBonus_OnRoad : MonoBehaviour
{
	// ------------------------------------------------
	// Variables
	// ------------------------------------------------
	private float regenrateTime = 60;
	private float regenrateTime_Gap = 60;
	


	// ------------------------------------------------
	// Start ()
	// ------------------------------------------------
	void Start()
	{
		
	}


	// ------------------------------------------------
	// Update ()
	// ------------------------------------------------
	void Update()
	{
	}
	
	
	void LateUpdate()
	{
		if( transform.collider.enabled == true )
		{
			transform.Rotate( Vector3.up * 50 * Time.deltaTime );
		}
	}
	
	
	// ------------------------------------------------
	// FixedUpdate ()
	// ------------------------------------------------
	void FixedUpdate()
	{
		if( Controller_StaticValues.currentTime >= regenrateTime )
		{
			regenrateTime = Controller_StaticValues.currentTime + regenrateTime_Gap;
			
			if( transform.collider.enabled == false )
			{
				transform.collider.enabled = true;
				transform.renderer.enabled = true;
			}
		}
	}
	
	
	// ------------------------------------------------
	// OnTriggerEnter ()
	// ------------------------------------------------
	void OnTriggerEnter( Collider other )
	{
		// The parent is checked first, so a root object named Car with no parent gets no bonus.
		if( other.transform.parent != null )
		{
			if( other.transform.parent.name == "Car" ||
			    other.transform.name == "Car" )
			{
				Controller_StaticValues.currentRound_TimeLimit += 10;
				// Restarts the countdown from the moment of collection; for example, a pickup
				// collected at 100 s reappears at the first FixedUpdate at or after 160 s.
				regenrateTime = Controller_StaticValues.currentTime + regenrateTime_Gap;
				transform.collider.enabled = false;
				transform.renderer.enabled = false;
				
				
				Instantiate( Resources.Load( "Prefabs/CFX_Hit_B Blue" ), transform.position, Quaternion.identity );
				
				
				if( !Controller_StaticValues.showTimerPrompt )
				{
					Controller_StaticValues.timerPromptValue = 10;
					Controller_StaticValues.showTimerPrompt = true;
				}
			}
		}
	}
}
