/*
 * Runs the submit-score panel. Start loads the saved player name, takes the high score from
 * Controller_StaticValues, picks a random character icon, works out a 1–5 star rating and sets
 * which name widgets are visible. submitButtonClick saves the name and score and, when both are
 * set, locks the panel and calls score. score builds the form that the submitscore coroutine
 * posts, and the coroutine shows the outcome on NoticeBoardText. The close and OK handlers load
 * the main menu.
 */
using UnityEngine;
using System.Collections;

public class SubmitScoreUI : MonoBehaviour {
	
	private string ApplicationID = "1064";
	private string StarId = "5";
	private string IconId = "1";
	private string ScoreId="1000";
	private string NameId="Enter Name";
	
	WWWForm score_Postdata;
	WWW W_submit_score;
	
	private string DeviceUniqueID;
	
	private GameObject Character;
	private GameObject ScoreText;
	private GameObject NameSprite;
	private GameObject NameText;
	private GameObject EditButton;
	private GameObject DefaultNameText;
	private GameObject NoticeBoardText;
	private GameObject SubmitButton;
	
	private bool Response=false;
	
	private GameObject IconList;
	private GameObject Panel_Score;
	private GameObject OkName;
	void Start () {
		if(!PlayerPrefs.HasKey("NameId"))
		{
			PlayerPrefs.SetString("NameId",NameId);
		}
		else{
			NameId=PlayerPrefs.GetString("NameId");
		}
		if(!PlayerPrefs.HasKey("ScoreId"))
		{
			PlayerPrefs.SetString("ScoreId",ScoreId);
		}
		else{
			ScoreId=PlayerPrefs.GetString("ScoreId");
		}
		// The saved ScoreId read above is replaced here, so the score shown and submitted is
		// always the current high score.
		ScoreId=Controller_StaticValues.highScore.ToString();
		int score =Controller_StaticValues.highScore;
		DeviceUniqueID=SystemInfo.deviceUniqueIdentifier;
		NameSprite=GameObject.Find("NameSprite");
		NameText=GameObject.Find("NameText");
		NoticeBoardText=GameObject.Find("NoticeBoardText");
		EditButton=GameObject.Find("EditName");
		Character=GameObject.Find("Character");
		// The integer overload of Range excludes its upper bound, so IconId runs from 1 to 10.
		int Icon =UnityEngine.Random.Range(1,11);
		IconId=Icon.ToString();
		Character.GetComponent<UISprite>().spriteName="character_"+IconId;
		ScoreText=GameObject.Find("ScoreText");
		ScoreText.GetComponent<UILabel>().text=ScoreId;
		SubmitButton=GameObject.Find("SubmitButton");
		NGUITools.SetActive(NoticeBoardText,false);
		DefaultNameText=GameObject.Find("DefaultNameText");
		DefaultNameText.GetComponent<UILabel>().text=NameId;
		NameText.GetComponent<UILabel>().text=NameId;
		IconList=GameObject.Find("Icon List");
		Panel_Score=GameObject.Find("Panel - SubmitBoard");
		OkName=GameObject.Find("OkName");
		NGUITools.SetActive(OkName,false);
		if(NameId!="Enter Name")
		{
			DefaultNameText.GetComponent<UILabel>().text=NameId;
			NGUITools.SetActive(NameSprite,false);
		}
		else{
			NGUITools.SetActive(DefaultNameText,false);
			NGUITools.SetActive(EditButton,false);
		}
		// Thresholds are strict: 1001 and up gives 5 stars, 501–1000 gives 4, 201–500 gives 3,
		// 101–200 gives 2, and 100 or less gives 1. A score of 350 yields 3.
		int Star=1;
		if(score>1000)
		{
			Star=5;
		}
		else if(score>500)
		{
			Star=4;
		}
		else if(score>200)
		{
			Star=3;
		}			
		else if(score>100)
		{
			Star=2;
		}			
		else{				
			Star=1;
		}
		StarId=Star.ToString();
	}
	
	void Update () {
	
	}
	
	private void score()
	{
		System.DateTime	time = System.DateTime.Now;
		score_Postdata = new WWWForm();
    	score_Postdata.AddField("gameid",ApplicationID);
    	score_Postdata.AddField("name",NameId);
    	score_Postdata.AddField("score",ScoreId);
		score_Postdata.AddField("iconid",IconId);
		score_Postdata.AddField("star",StarId);
		score_Postdata.AddField("uid",DeviceUniqueID);
		score_Postdata.AddField("date",time.ToString());
    	// Starts the coroutine by name, so the string must match the submitscore method exactly.
    	// The form must be built first because the coroutine reads score_Postdata.
    	StartCoroutine("submitscore");
	}
	
	IEnumerator submitscore()
	{
    	W_submit_score = new WWW("http://scores.example/unity/games/savescore.aspx",score_Postdata);
    	// Suspends until the request finishes, so the checks below only see a completed request.
    	yield return W_submit_score;
		try
		{
    		if (W_submit_score.error == null && W_submit_score.isDone)
    		{
        		string responseText = W_submit_score.text ;
				print("text"+responseText);
				
				Response=true;
				NGUITools.SetActive(NoticeBoardText,true);
				NoticeBoardText.GetComponent<UILabel>().text="Submit Score Successfully!!!";
    		}
    		else
    		{
				Response=true;
				NGUITools.SetActive(NoticeBoardText,true);
				NoticeBoardText.GetComponent<UILabel>().text="Please try after sometime...";
   			}
		}
		catch(System.Exception)
		{
			Response=true;
			NGUITools.SetActive(NoticeBoardText,true);
			NoticeBoardText.GetComponent<UILabel>().text="Please try after sometime...";
			// After the retry message is shown, the exception is rethrown, which ends the
			// coroutine.
			throw;
		}
	}	
	
	private void character_id(GameObject go)
	{
		// Expects a name like "icon_7": the second '_'-separated piece becomes IconId and the
		// sprite becomes "character_7". A name without '_' throws IndexOutOfRangeException.
		string[] split = go.name.Split ('_');
		
		IconId = split [ 1 ];
		
		Character.GetComponent<UISprite>().spriteName="character_"+IconId;
	}
	
	private void editButtonClick()
	{
		NGUITools.SetActive(NameSprite,true);
		NGUITools.SetActive(DefaultNameText,false);
		NGUITools.SetActive(EditButton,false);
		NameText.GetComponent<UILabel>().text=NameId;
	}
	
	private void submitButtonClick()
	{
		// The typed name is taken only while the NameText label is active; otherwise the name
		// loaded in Start is kept.
		if(NGUITools.GetActive(NameText))
		{
			NameId=NameText.GetComponent<UILabel>().text;
		}
		
		PlayerPrefs.SetString("NameId",NameId);
		PlayerPrefs.SetString("ScoreId",ScoreId);
		Debug.Log("NameId"+NameId);
				// Both values are saved even when submission is skipped. Submitting needs a score
				// other than "0" and a name changed from the default text.
				if(ScoreId!="0" && NameId!="Enter Name")
				{
					NGUITools.SetActive(IconList,false);
					if(NGUITools.GetActive(NameSprite))
					{
						NGUITools.SetActive(NameSprite,false);
					}
					NGUITools.SetActive(DefaultNameText,true);
					Debug.Log("DefaultNameText..."+DefaultNameText);
					DefaultNameText.GetComponent<UILabel>().text=NameId;
					if(NGUITools.GetActive(EditButton))
					{
						NGUITools.SetActive(EditButton,false);
					}
					if(NGUITools.GetActive(SubmitButton))
					{
						NGUITools.SetActive(SubmitButton,false);
					}
					NGUITools.SetActive(NoticeBoardText,true);
					NoticeBoardText.GetComponent<UILabel>().text="Submitting Score...";
					NGUITools.SetActive(OkName,true);
					score();
				}
	
	}
	
	private void closeButtonClick()
	{
		NGUITools.SetActive(Panel_Score,false);
		Application.LoadLevel("Scene_MainMenu");
	}
	
	private void okButtonClick()
	{
		
		Application.LoadLevel("Scene_MainMenu");
	}
}
