using UnityEngine;

public class Controller_HydPB : MonoBehaviour {
//===========================//
//========FLAGS==============//

	bool canScore = true;

//===========================//
//==========UNITY FUNCTIONS==//

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){
		// Scores once per instance, only for an object named exactly "Car"; the flag never resets.
		if(collision.transform.name == "Car" && canScore){
			canScore = false;
			Controller_StaticValues.currentMoney += 10;
			Controller_StaticValues.currentScore += 50;
			// A prompt already showing keeps its value.
			if(!Controller_StaticValues.showMoneyPrompt){
				Controller_StaticValues.moneyPromptValue = 10;
				Controller_StaticValues.showMoneyPrompt = true;
			}
		}
	}

}
