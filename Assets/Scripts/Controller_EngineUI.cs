/*
 * Shows the privacy-policy prompt on start until it is accepted, and loads the main menu scene on
 * request.
 */
using UnityEngine;

public class Controller_EngineUI : MonoBehaviour {
	
	GameObject privacy_policy_prompt;
	
	void Start () {

		privacy_policy_prompt = GameObject.Find("UI Root/privacy_policy_prompt");	
		
		
		if(PlayerPrefs.HasKey("PrivacyPolicy"))
		{
			NGUITools.SetActive(privacy_policy_prompt,false);
		}
		else
		{
			NGUITools.SetActive(privacy_policy_prompt,true);
		}
	}
	
	public void PrivacyPolicyAccept()
	{
		// Start tests only whether this key exists, so the stored 0 itself is never read.
		PlayerPrefs.SetInt("PrivacyPolicy",0);
		NGUITools.SetActive(privacy_policy_prompt,false);
	}
	
	void Update () {
	
	}
	
	public void Clicked_LoadMenu() { Application.LoadLevel("Scene_MainMenu"); }
}
