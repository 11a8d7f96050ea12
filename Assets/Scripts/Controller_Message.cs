/*
 * Finds the lower message banner once in Start. ShowLowerMessage puts new text in its message
 * label and replays the showLowerMessage animation.
 */
using UnityEngine;

public class Controller_Message : MonoBehaviour {
	
	GameObject lowerMessage;
	
	//---------------------------------------------
	//					START
	//---------------------------------------------
    private void Start(){
	
		lowerMessage 	= GameObject.Find("UI Root/MessageCentre/Sprite_LowerMessage");
	}
	
	
    //---------------------------------------------
    //					UPDATE
    //---------------------------------------------
	private void Update () {
        
	}
	
	public void ShowMidMessage(string mesg){
		
	}
	
	public void ShowLowerMessage(string mesg){
		
		// Stopping first restarts the animation from the beginning when a message arrives
		// mid-play.
		lowerMessage.animation.Stop();
		
		lowerMessage.transform.FindChild("message").transform.GetComponent<UILabel>().text = mesg;
		
		lowerMessage.animation.Play("showLowerMessage");
		
	}
	
	

}
