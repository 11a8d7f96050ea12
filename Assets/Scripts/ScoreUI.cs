/*
 * Downloads a leaderboard from a score server and shows it as up to ten rows of an NGUI scroll
 * view, filtered by World Ranking or Top 10 and by today, this week or this month. Awake posts the
 * game id and device id, and getscore splits the reply into records in DataLine. InitGameObject
 * then builds one row prefab per record and opens the World Ranking/Today view. Each tab click
 * resets the rows and calls a SplitData*Wise method, which picks a *_WorldRanking or
 * *_TopTenRanking filler based on TopIndex. Row parts are found by name with GameObject.Find, so
 * they only resolve after InitGameObject has renamed them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Linq;

public class ScoreUI : MonoBehaviour
{

	/// <summary>
	/// Tab buttons whose sprite is switched between the "on" and "off" image names to show which
	/// ranking is selected.
	/// </summary>
	private GameObject obj_myWorldRanking;
	private GameObject obj_topTenPlayers;

	/// <summary>
	/// The form holds the "gameid" and "uid" fields sent with the request; the WWW object is kept
	/// so getscore can read its error and text after the yield.
	/// </summary>
	WWW W_get_score;
	WWWForm score_Getdata;

	/// <summary>
	/// Strip holds one instantiated row per displayed record, at most 10; DataLine holds the raw
	/// records in server order, each still joined with "##" between fields.
	/// </summary>
	GameObject[] Strip;
	string[] DataLine;

	public GameObject ScrollView;
	/// <summary>
	/// Scratch arrays used only inside InitGameObject while renaming one row's children.
	/// </summary>
	UILabel[] uilabel;
	UISprite[] uisprite;

	/// <summary>
	/// Scratch references that are reassigned by GameObject.Find for each row as it is filled.
	/// </summary>
	GameObject Country;
	GameObject Icon;
	GameObject Star_1;
	GameObject Star_2;
	GameObject Star_3;
	GameObject Star_4;
	GameObject Star_5;
	GameObject Name;
	GameObject Number;
	GameObject Score;

	/// <summary>
	/// TopIndex is 0 for World Ranking and 1 for Top 10; SubIndex is 0, 1 or 2 for today, week or
	/// month.
	/// </summary>
	int TopIndex = 0;
	int SubIndex = 0;

	/// <summary>
	/// Number of rows created by InitGameObject, capped at 10; every loop that shows or hides
	/// strips stops here.
	/// </summary>
	int DL;

	/// <summary>
	/// Set once in Awake, so every age check is made against the moment the screen opened, not the
	/// current time.
	/// </summary>
	DateTime currentDate;

	GameObject NoticeBoardText;

	GameObject obj_MonthBar;
	GameObject obj_TodayBar;
	GameObject obj_WeekBar;

	GameObject ScoreView;

	/// <summary>
	/// Shared scratch date that every filter overwrites while it parses a record's date field.
	/// </summary>
	DateTime changeDate;

	/// <summary>
	/// check_caldays is the age in days of the device's own record; caldays is the age of the
	/// record currently being tested. Both are stored as strings and converted back with
	/// Convert.ToInt32.
	/// </summary>
	string check_caldays;
	string caldays;

	/// <summary>
	/// Index of the device's own record, first in DataLine and then in the filtered temp_DataLine;
	/// a row is highlighted when its source index equals this value.
	/// </summary>
	int MyPositionIndex;
	string DeviceUniqueID;

	/// <summary>
	/// AllClickEvent stays false until rows exist, and every click handler checks it; either flag
	/// also ends the loading animation loop.
	/// </summary>
	bool AllClickEvent = false, ResponseFail = false;

	/// <summary>
	/// Row layout: the first row sits at local y 8 and each next row is placed 36 units lower.
	/// </summary>
	float Initial_y = 8, Difference_y = 36;

	/// <summary>
	/// Set when the device's own record falls in the period; the world-ranking views show rows only
	/// when it is true.
	/// </summary>
	bool showtoday_worldranking = false;
	/// <summary>
	/// Index in temp_DataLine of the first row to display; it stays 0 unless the device's own
	/// record is at filtered index 10 or beyond.
	/// </summary>
	int today_IndexPosition = 0;

	bool ShowDataWeek = false;
	int week_PositionIndex = 0;
	int StartPoint = 0, Endpoint = 0;


	bool ShowDataMonth = false;
	int month_PositionIndex = 0;
	/// <summary>
	/// Replaced in Awake by the real length of the current month, so 30 only matters before Awake
	/// runs.
	/// </summary>
	int TotalDaysInMonth = 30;

	/// <summary>
	/// Filtered copy of DataLine used by the world-ranking views; each view rebuilds it from
	/// scratch.
	/// </summary>
	List<string> temp_DataLine = new List<string>();

	void Awake ()
	{
		// The device identifier is sent as "uid" and later used to find this device's record in
		// the reply.
		DeviceUniqueID = SystemInfo.deviceUniqueIdentifier;
		score_Getdata = new WWWForm ();
		score_Getdata.AddField ("gameid", "YOUR_GAME_ID");
		score_Getdata.AddField ("uid", DeviceUniqueID);
		StartCoroutine ("getscore");
		currentDate = DateTime.Now;
		// For example, February in a leap year gives 29; the month filters accept records less
		// than this many days old.
		TotalDaysInMonth = System.DateTime.DaysInMonth (currentDate.Year, currentDate.Month);

		if (!NGUITools.GetActive (NoticeBoardText)) {
			NGUITools.SetActive (NoticeBoardText, true);
		}

		if (NGUITools.GetActive (obj_myWorldRanking)) {
			
			obj_myWorldRanking.GetComponent<UISprite> ().spriteName = "My_world_ranking_on";
			
		}

		if (NGUITools.GetActive (obj_topTenPlayers)) {
			obj_topTenPlayers.GetComponent<UISprite> ().spriteName = "top_ten_off";
		}
	}
	
	void Start ()
	{
		// Calls into the Android activity class through its static "ctx" object and invokes
		// hideAds(true) while this screen is open.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("ctx"))
			{
				jo.Call("hideAds", new object[]{true});
			}
		}
		// These objects are looked up by scene name, so renaming them in the scene breaks every
		// tab and notice update.
		obj_myWorldRanking = GameObject.Find ("MyWorldRanking");
		obj_topTenPlayers = GameObject.Find ("Top10Players");
		obj_MonthBar = GameObject.Find ("MonthSprite");
		obj_TodayBar = GameObject.Find ("TodaySprite");
		obj_WeekBar = GameObject.Find ("WeekSprite");
		NoticeBoardText = GameObject.Find ("NoticeBoardText");

		NoticeBoardText.GetComponent<UILabel> ().text = "Loading Data.";

		ScoreView = GameObject.Find ("Score View");
		// Starts the "Loading Data." dot animation, which runs until the download succeeds or
		// fails.
		StartCoroutine ("WaitForServerResponse");

	}

	/// <summary>
	/// Cycles the notice text through one, two and three dots at 0.1 s steps, then starts a new
	/// copy of itself. It is started by name, so StopCoroutine with the same string can end the
	/// chain once AllClickEvent or ResponseFail is set.
	/// </summary>
	IEnumerator WaitForServerResponse ()
	{

		if (!AllClickEvent && !ResponseFail) {

			yield return new WaitForSeconds (0.1f);
			NoticeBoardText.GetComponent<UILabel> ().text = "Loading Data..";
			yield return new WaitForSeconds (0.1f);
			NoticeBoardText.GetComponent<UILabel> ().text = "Loading Data...";
			yield return new WaitForSeconds (0.1f);
			NoticeBoardText.GetComponent<UILabel> ().text = "Loading Data.";

			StartCoroutine ("WaitForServerResponse");

		} 
	}

	/// <summary>
	/// Builds the row objects for DL1 records, unlocks clicks, stops the loading animation and
	/// opens the default World Ranking/Today view.
	/// </summary>
	void InitGameObject (int DL1)
	{
		Initial_y = 8;

		if (DL1 > 0) {

			// Only ten rows are ever built; records beyond the tenth are reached by moving the
			// display window, not by adding rows.
			if (DL1 > 10)
				DL1 = 10;


			DL = DL1;
			Strip = new GameObject[DL1];
			for (int i = 0; i < DL1; i++) {

				// Each row is a copy of Resources/Prefabs/SetOfOne placed under the scroll view.
				Strip [i] = Instantiate (Resources.Load ("Prefabs/SetOfOne"), Vector3.zero, Quaternion.identity) as GameObject;
				Strip [i].gameObject.name = "Strip_" + i.ToString ();
				Strip [i].transform.parent = ScrollView.transform;
				Strip [i].transform.localPosition = new Vector3 (0, Initial_y, 0);
				Strip [i].transform.localRotation = Quaternion.Euler (0, 0, 0);
				Strip [i].transform.localScale = new Vector3 (1, 1, 1);
				uilabel = Strip [i].GetComponentsInChildren<UILabel> ();
				uisprite = Strip [i].GetComponentsInChildren<UISprite> ();

				for (int j = 0; j < uilabel.Length; j++) {
					// Adding "_i" to every child label and sprite gives unique names such as
					// "Name_3" or "Star_2_3", which the fill methods pass to GameObject.Find.
					uilabel [j].transform.name = uilabel [j].transform.name + "_" + i.ToString ();
				}

				for (int j = 0; j < uisprite.Length; j++) {
					uisprite [j].transform.name = uisprite [j].transform.name + "_" + i.ToString ();
				}
			
				// Rows go 8, -28, -64 and so on, 36 units apart.
				Initial_y = Initial_y - Difference_y;

			}

		}

		AllClickEvent = true;
		StopCoroutine ("WaitForServerResponse");
		ResponseFail = false;
		// Preset so that when a filter later reactivates the notice because nothing matched, it
		// already shows this message.
		NoticeBoardText.GetComponent<UILabel> ().text = "No Record Found";
		ClickOnWorldRanking ();
	}

	void Update ()
	{
		// The Escape key, which is also the Android back button, returns to the main menu scene.
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel ("Scene_MainMenu");
	}

	/// <summary>
	/// Selects World Ranking and resets the period to today. It does nothing until InitGameObject
	/// has set AllClickEvent.
	/// </summary>
	void ClickOnWorldRanking ()
	{

		if (AllClickEvent) {

			if (!NGUITools.GetActive (NoticeBoardText)) {
				NGUITools.SetActive (NoticeBoardText, true);
			}

			if (NGUITools.GetActive (obj_myWorldRanking)) {
				obj_myWorldRanking.GetComponent<UISprite> ().spriteName = "My_world_ranking_on";
			}

			if (NGUITools.GetActive (obj_topTenPlayers)) {
				obj_topTenPlayers.GetComponent<UISprite> ().spriteName = "top_ten_off";
			}

			TopIndex = 0;
			SubIndex = 0;
			OnTodayClick ();
		}
	}

	/// <summary>
	/// Same as ClickOnWorldRanking, but with TopIndex 1, so the Top 10 fillers are used.
	/// </summary>
	void ClickOnTopTen ()
	{

		if (AllClickEvent) {

			if (!NGUITools.GetActive (NoticeBoardText)) {
				NGUITools.SetActive (NoticeBoardText, true);
			}

			if (NGUITools.GetActive (obj_myWorldRanking)) {
				
				obj_myWorldRanking.GetComponent<UISprite> ().spriteName = "My_world_ranking_off";
				
			}
			
			if (NGUITools.GetActive (obj_topTenPlayers)) {
				obj_topTenPlayers.GetComponent<UISprite> ().spriteName = "top_ten_on";
			}
			
			TopIndex = 1;
			SubIndex = 0;
			OnTodayClick ();
		}
	}

	/// <summary>
	/// Marks the Today tab, then reactivates every strip and sets it back to the unselected sprite,
	/// because the previous view may have hidden or highlighted rows. It then refills the rows.
	/// </summary>
	void OnTodayClick ()
	{

		if (AllClickEvent) {
			
			if (!NGUITools.GetActive (NoticeBoardText)) {
				NGUITools.SetActive (NoticeBoardText, true);
			}

			if (NGUITools.GetActive (obj_TodayBar)) {
				obj_TodayBar.GetComponent<UISprite> ().spriteName = "today_selected";
			}

			if (NGUITools.GetActive (obj_WeekBar)) {
				obj_WeekBar.GetComponent<UISprite> ().spriteName = "week_unselected";
			}

			if (NGUITools.GetActive (obj_MonthBar)) {
				obj_MonthBar.GetComponent<UISprite> ().spriteName = "month_unselected";
			}

			SubIndex = 0;
			for (int i = 0; i < DL; i++) {
				NGUITools.SetActive (Strip [i], true);
				Strip [i].GetComponent<UISprite> ().spriteName = "strip_unselected";
			}
			SplitDataTodayWise ();
		}
	}

	/// <summary>
	/// Week version of OnTodayClick: same reset of rows, then SplitDataWeekWise.
	/// </summary>
	void OnWeekClick ()
	{

		if (AllClickEvent) {

			if (!NGUITools.GetActive (NoticeBoardText)) {
				NGUITools.SetActive (NoticeBoardText, true);
			}

			if (NGUITools.GetActive (obj_WeekBar)) {
				obj_WeekBar.GetComponent<UISprite> ().spriteName = "week_selected";
			}

			if (NGUITools.GetActive (obj_TodayBar)) {
				obj_TodayBar.GetComponent<UISprite> ().spriteName = "today_unselected";
			}

			if (NGUITools.GetActive (obj_MonthBar)) {
				obj_MonthBar.GetComponent<UISprite> ().spriteName = "month_unselected";
			}
		
			SubIndex = 1;
			for (int i = 0; i < DL; i++) {
				NGUITools.SetActive (Strip [i], true);
				Strip [i].GetComponent<UISprite> ().spriteName = "strip_unselected";
			}
			SplitDataWeekWise ();

		} 
	}

	/// <summary>
	/// Month version of OnTodayClick: same reset of rows, then SplitDataMonthWise.
	/// </summary>
	void OnMonthClick ()
	{

		if (AllClickEvent) {

			if (!NGUITools.GetActive (NoticeBoardText)) {
				NGUITools.SetActive (NoticeBoardText, true);
			}

			if (NGUITools.GetActive (obj_MonthBar)) {
				obj_MonthBar.GetComponent<UISprite> ().spriteName = "month_selected";
			}

			if (NGUITools.GetActive (obj_WeekBar)) {
				obj_WeekBar.GetComponent<UISprite> ().spriteName = "week_unselected";
			}

			if (NGUITools.GetActive (obj_TodayBar)) {
				obj_TodayBar.GetComponent<UISprite> ().spriteName = "today_unselected";
			}
		
			SubIndex = 2;
			for (int i = 0; i < DL; i++) {

				NGUITools.SetActive (Strip [i], true);

				Strip [i].GetComponent<UISprite> ().spriteName = "strip_unselected";
			}

			SplitDataMonthWise ();
		}
	}

	/// <summary>
	/// Posts the form, waits for the reply and parses it into DataLine. On a network error, an
	/// empty reply or the literal "NA", it shows "Please try again later." and leaves the rows
	/// unbuilt.
	/// </summary>
	IEnumerator getscore ()
	{
		W_get_score = new WWW ("http://www.scoreboard.example/unity/games/getscore.aspx", score_Getdata);
		yield return W_get_score;
		try {
			if (W_get_score.error == null && W_get_score.isDone) {
				
				string data = W_get_score.text;

				if (data != null && data != "NA" && data != string.Empty) {
					// Records are separated by "######" and fields by "##". The long separator
					// must be replaced first: "10##Ann######8##Bob" becomes "10##Ann,8##Bob",
					// which splits into two records, and only then is any leftover "###" removed.
					data = data.Replace ("######", ",");
					data = data.Replace ("###", string.Empty);
					DataLine = data.Split (',');

					InitGameObject (DataLine.Length);
				} else {
					ResponseFail = true;
					StopCoroutine ("WaitForServerResponse");
					NoticeBoardText.GetComponent<UILabel> ().text = "Please try again later.";
				}
			} else {
				ResponseFail = true;
				StopCoroutine ("WaitForServerResponse");
				NoticeBoardText.GetComponent<UILabel> ().text = "Please try again later.";
			}
		} catch (Exception) {

			ResponseFail = true;
			StopCoroutine ("WaitForServerResponse");
			NoticeBoardText.GetComponent<UILabel> ().text = "Please try again later.";
			// The UI is switched to the failure message before the exception is rethrown, so the
			// loading dots stop either way.
			throw;
		}
	}

	/// <summary>
	/// Fills the first DL rows straight from DataLine in server order, numbering them 1 to DL, with
	/// no date filter.
	/// </summary>
	void SplitData (int DL)
	{

		for (int i = 0; i < DL; i++) {
			string data1 = DataLine [i];
			string[] individualData = Regex.Split (data1, "##");
			Icon = GameObject.Find ("Icon_" + i.ToString ());
			// Field 3 chooses the avatar. Values 1 to 10 are used as they are, and anything else
			// gets a random one, since Random.Range with ints excludes 11. A non-numeric field
			// makes Convert.ToInt32 throw.
			if (Convert.ToInt32 (individualData [3]) > 0 && Convert.ToInt32 (individualData [3]) < 11) { 
				Icon.GetComponent<UISprite> ().spriteName = "character_" + individualData [3];
			} else {
				int num = UnityEngine.Random.Range (1, 11);
				Icon.GetComponent<UISprite> ().spriteName = "character_" + num.ToString ();
			}

			// Field 2 is the star count, field 1 the name and field 0 the score.
			CheckStars (Convert.ToInt32 (individualData [2]), i);

			Name = GameObject.Find ("Name_" + i.ToString ());
			Name.GetComponent<UILabel> ().text = individualData [1];
			Number = GameObject.Find ("Number_" + i.ToString ());
			Number.GetComponent<UILabel> ().text = (i + 1).ToString ();
			Score = GameObject.Find ("Score_" + i.ToString ());
			Score.GetComponent<UILabel> ().text = individualData [0];

			Country = GameObject.Find ("Country_" + i.ToString ());

			if (individualData != null) {
				// When field 5 is longer than 6 characters, field 6 is shown as the country
				// instead.
				if (individualData [5].Length > 6) { 
					Country.GetComponent<UILabel> ().text = individualData [6];
				} else {
					Country.GetComponent<UILabel> ().text = individualData [5];
				}

			}
		}
	}

	/// <summary>
	/// Shows the first s of the five star sprites in row i. Each case sets all five, so stars left
	/// on by an earlier view are cleared.
	/// </summary>
	void CheckStars (int s, int i)
	{
		Star_1 = GameObject.Find ("Star_1_" + i.ToString ());
		Star_2 = GameObject.Find ("Star_2_" + i.ToString ());
		Star_3 = GameObject.Find ("Star_3_" + i.ToString ());
		Star_4 = GameObject.Find ("Star_4_" + i.ToString ());
		Star_5 = GameObject.Find ("Star_5_" + i.ToString ());

		switch (s) {

		case 1:

			NGUITools.SetActive (Star_1, true);
			NGUITools.SetActive (Star_2, false);
			NGUITools.SetActive (Star_3, false);
			NGUITools.SetActive (Star_4, false);
			NGUITools.SetActive (Star_5, false);

			break;

		case 2:

			NGUITools.SetActive (Star_1, true);
			NGUITools.SetActive (Star_2, true);
			NGUITools.SetActive (Star_3, false);
			NGUITools.SetActive (Star_4, false);
			NGUITools.SetActive (Star_5, false);

			break;

		case 3:

			NGUITools.SetActive (Star_1, true);
			NGUITools.SetActive (Star_2, true);
			NGUITools.SetActive (Star_3, true);
			NGUITools.SetActive (Star_4, false);
			NGUITools.SetActive (Star_5, false);

			break;

		case 4:

			NGUITools.SetActive (Star_1, true);
			NGUITools.SetActive (Star_2, true);
			NGUITools.SetActive (Star_3, true);
			NGUITools.SetActive (Star_4, true);
			NGUITools.SetActive (Star_5, false);

			break;

		case 5:

			NGUITools.SetActive (Star_1, true);
			NGUITools.SetActive (Star_2, true);
			NGUITools.SetActive (Star_3, true);
			NGUITools.SetActive (Star_4, true);
			NGUITools.SetActive (Star_5, true);

			break;

		default:
			
			NGUITools.SetActive (Star_1, true);
			NGUITools.SetActive (Star_2, true);
			NGUITools.SetActive (Star_3, true);
			NGUITools.SetActive (Star_4, true);
			NGUITools.SetActive (Star_5, true);

			break;

		}

	}

	/// <summary>
	/// TopIndex 1 picks Top 10; 0 or any other value falls back to World Ranking for this device.
	/// The fill starts at record 0 and row 0.
	/// </summary>
	void SplitDataTodayWise ()
	{

		switch (TopIndex) {

		case 0:

			SplitDataTodayWise_WorldRanking (0, 0, DeviceUniqueID);

			break;

		case 1:

			SplitDataTodayWise_TopTenRanking (0, 0);

			break;
		
		default:

			SplitDataTodayWise_WorldRanking (0, 0, DeviceUniqueID);

			break;

		}

	}

	void SplitDataWeekWise ()
	{

		switch (TopIndex) {

		case 0:

			SplitDataWeekWise_WorldRanking (0, 0, DeviceUniqueID);

			break;

		case 1:

			SplitDataWeekWise_TopTenRanking (0, 0);

			break;
		
		default:

			SplitDataWeekWise_WorldRanking (0, 0, DeviceUniqueID);

			break;

		}

	}

	void SplitDataMonthWise ()
	{

		switch (TopIndex) {

		case 0:

			SplitDataMonthWise_WorldRanking (0, 0, DeviceUniqueID);

			break;

		case 1:

			SplitDataMonthWise_TopTenRanking (0, 0);

			break;
		
		default:

			SplitDataMonthWise_WorldRanking (0, 0, DeviceUniqueID);

			break;

		}


	}

	/// <summary>
	/// Shows the part of today's leaderboard around this device's record, but only if that record
	/// itself is dated today. Otherwise every row is hidden and the notice is shown.
	/// </summary>
	void SplitDataTodayWise_WorldRanking (int j, int i, string UID)
	{

		temp_DataLine = new List<string> ();

		showtoday_worldranking = false;
		today_IndexPosition = 0;

		if (DataLine != null) {

			for (int z = 0; z < DataLine.Length; z++) {
				temp_DataLine.Add (DataLine [z]);

				// The record is matched by "##UID##", so the id must sit between two fields, not
				// at the start or end of the record.
				if (DataLine [z].Contains ("##" + UID + "##")) {
					MyPositionIndex = z;
					string data1 = temp_DataLine [z];
					string[] individualData = Regex.Split (data1, "##");
					// Field 7 is the record date, parsed with the device culture. If TryParse
					// fails, it sets changeDate to DateTime.MinValue, so the record counts as very
					// old and is filtered out.
					if (DateTime.TryParse (individualData [7], out changeDate)) {
						changeDate = DateTime.Parse (individualData [7]);
					}
					// Both dates are cut to midnight, so the age is in calendar days: 23:00
					// yesterday is 1 day old even one hour later.
					TimeSpan dt = currentDate.Date.Subtract (changeDate.Date);
					check_caldays = dt.Days.ToString ();
				
					if (Convert.ToInt32 (check_caldays) == 0) {
						showtoday_worldranking = true;
					}

				}
			}

			// Leaves only today's records in temp_DataLine and sets today_IndexPosition; the j and
			// i passed in are copies, so only those fields carry the result back.
			RemoveTodayData_WorldRanking (j, i, UID);

			j = today_IndexPosition;

			// Fills at most ten rows from the window start. It stops early at the end of the
			// filtered list, and it does not run at all when the device's own record is not from
			// today.
			for (; j != temp_DataLine.Count && (i != 10 && showtoday_worldranking); i++, j++) {
				string data1 = temp_DataLine [j];

				string[] individualData = Regex.Split (data1, "##");

				Icon = GameObject.Find ("Icon_" + i.ToString ());
				if (Convert.ToInt32 (individualData [3]) > 0 && Convert.ToInt32 (individualData [3]) < 11) { 
					Icon.GetComponent<UISprite> ().spriteName = "character_" + individualData [3];
				} else {
					int num = UnityEngine.Random.Range (1, 11);
					Icon.GetComponent<UISprite> ().spriteName = "character_" + num.ToString ();
				}

				CheckStars (Convert.ToInt32 (individualData [2]), i);

				Name = GameObject.Find ("Name_" + i.ToString ());
				Name.GetComponent<UILabel> ().text = individualData [1];

				Number = GameObject.Find ("Number_" + i.ToString ());
				// The rank shown is the position in the filtered list plus one, so the numbers
				// continue past 10 when the window is moved.
				Number.GetComponent<UILabel> ().text = (j + 1).ToString ();

				Score = GameObject.Find ("Score_" + i.ToString ());
				Score.GetComponent<UILabel> ().text = individualData [0];

				Country = GameObject.Find ("Country_" + i.ToString ());

				if (individualData != null) {
					if (individualData [5].Length > 6) { 
						Country.GetComponent<UILabel> ().text = individualData [6];
					} else {
						Country.GetComponent<UILabel> ().text = individualData [5];
					}

				}

				// Highlights the device's own row by comparing against its index in the filtered
				// list.
				if (j == MyPositionIndex) {
					Strip [i].GetComponent<UISprite> ().spriteName = "strip_selected";
				}



			}
			// Hides the rows left unfilled, for example rows 7 to 9 when only seven records
			// matched.
			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}
		}

		// If nothing matched, the notice made active by the tab click is shown over the empty
		// list.
		if (!showtoday_worldranking) {
			NGUITools.SetActive (NoticeBoardText, true);

			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}

		} else {
			NGUITools.SetActive (NoticeBoardText, false);
		}

	}

	/// <summary>
	/// Removes from temp_DataLine, in place, every record not dated today, or every record if the
	/// device's own record is not from today. It then finds the device's record in what is left and
	/// works out where the display window starts.
	/// </summary>
	void RemoveTodayData_WorldRanking (int j, int i, string UID)
	{

		while (j != temp_DataLine.Count) {
			string data1 = temp_DataLine [j];

			string[] individualData = Regex.Split (data1, "##");

			if (DateTime.TryParse (individualData [7], out changeDate)) {
				changeDate = DateTime.Parse (individualData [7]);
			}
			TimeSpan dt = currentDate.Date.Subtract (changeDate.Date);
			caldays = dt.Days.ToString ();
			// The loop only moves j forward when it keeps a record. After RemoveAt, the next
			// record moves into slot j and is tested on the next pass.
			if (Convert.ToInt32 (caldays) == 0 && Convert.ToInt32 (check_caldays) == 0) {
				i++;
				j++;
			} else {
				temp_DataLine.RemoveAt (j);

			}
		}

		for (int z = 0; z < temp_DataLine.Count; z++) {
			
			if (temp_DataLine [z].Contains ("##" + UID + "##")) {
				MyPositionIndex = z;
				j = z;
				// The window is moved so the device's row is sixth. If its filtered index is 14,
				// the window starts at 9, showing ranks 10 to 19 with the device in row 5. Below
				// index 10 the window starts at 0.
				if (MyPositionIndex >= 10) {
					j = j - 5;
					i = 0;
					today_IndexPosition = j;
				}
			}
		}


	}

	/// <summary>
	/// Shows the first ten records dated today, in server order and regardless of this device. A
	/// row index moves only when a record is shown, so rows are packed with no gaps and ranked 1 to
	/// 10.
	/// </summary>
	void SplitDataTodayWise_TopTenRanking (int j, int i)
	{
		if (DataLine != null) {
			for (; j != DataLine.Length && i != 10; j++) {
				string data1 = DataLine [j];
				string[] individualData = Regex.Split (data1, "##");
				if (DateTime.TryParse (individualData [7], out changeDate)) {
					changeDate = DateTime.Parse (individualData [7]);
				}
				TimeSpan dt = currentDate.Date.Subtract (changeDate.Date);
				caldays = dt.Days.ToString ();
				if (Convert.ToInt32 (caldays) == 0) {

					Icon = GameObject.Find ("Icon_" + i.ToString ());
					if (Convert.ToInt32 (individualData [3]) > 0 && Convert.ToInt32 (individualData [3]) < 11) { 
						Icon.GetComponent<UISprite> ().spriteName = "character_" + individualData [3];
					} else {
						int num = UnityEngine.Random.Range (1, 11);
						Icon.GetComponent<UISprite> ().spriteName = "character_" + num.ToString ();
					}

					CheckStars (Convert.ToInt32 (individualData [2]), i);

					Name = GameObject.Find ("Name_" + i.ToString ());
					Name.GetComponent<UILabel> ().text = individualData [1];

					Number = GameObject.Find ("Number_" + i.ToString ());
					Number.GetComponent<UILabel> ().text = (i + 1).ToString ();

					Score = GameObject.Find ("Score_" + i.ToString ());
					Score.GetComponent<UILabel> ().text = individualData [0];

					Country = GameObject.Find ("Country_" + i.ToString ());

					if (individualData != null) {
						if (individualData [5].Length > 6) { 
							Country.GetComponent<UILabel> ().text = individualData [6];
						} else {
							Country.GetComponent<UILabel> ().text = individualData [5];
						}

					}


					i++;

					// The notice is hidden as soon as one row is filled; if no record matches, it
					// stays as the tab click left it.
					if (NGUITools.GetActive (NoticeBoardText)) {
						NGUITools.SetActive (NoticeBoardText, false);
					}
				}
					
			}
				
			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}
		}

	}

	/// <summary>
	/// Week version of the world-ranking view: the same copy, filter and window steps, using the
	/// StartPoint to Endpoint day range instead of exactly 0 days.
	/// </summary>
	void SplitDataWeekWise_WorldRanking (int j, int i, string UID)
	{

		ShowDataWeek = false;
		StartPoint = 0;
		Endpoint = 0;
		temp_DataLine = new List<string> ();

		week_PositionIndex = 0;

		if (DataLine != null) {

			for (int z = 0; z < DataLine.Length; z++) {

				temp_DataLine.Add (DataLine [z]);
				if (DataLine [z].Contains ("##" + UID + "##")) {
					MyPositionIndex = z;
					string data1 = temp_DataLine [z];
					string[] individualData = Regex.Split (data1, "##");
					if (DateTime.TryParse (individualData [7], out changeDate)) {
						changeDate = DateTime.Parse (individualData [7]);
					}
					TimeSpan dt = currentDate.Date.Subtract (changeDate.Date);
					check_caldays = dt.Days.ToString ();
					// Sets the day range for the current weekday before the device's record is
					// tested against it.
					CalculateStartPoint (currentDate);
					if (Convert.ToInt32 (check_caldays) >= StartPoint && Convert.ToInt32 (check_caldays) <= Endpoint) {
						ShowDataWeek = true;
					}
				}
			}
			RemoveWeekData_WorldRanking (j, i, UID);
			j = week_PositionIndex;

			for (; j != temp_DataLine.Count && (i != 10 && ShowDataWeek); i++, j++) {

				string data1 = temp_DataLine [j];
				string[] individualData = Regex.Split (data1, "##");


				Icon = GameObject.Find ("Icon_" + i.ToString ());
				if (Convert.ToInt32 (individualData [3]) > 0 && Convert.ToInt32 (individualData [3]) < 11) { 
					Icon.GetComponent<UISprite> ().spriteName = "character_" + individualData [3];
				} else {
					int num = UnityEngine.Random.Range (1, 11);
					Icon.GetComponent<UISprite> ().spriteName = "character_" + num.ToString ();
				}


				CheckStars (Convert.ToInt32 (individualData [2]), i);


				Name = GameObject.Find ("Name_" + i.ToString ());
				Name.GetComponent<UILabel> ().text = individualData [1];

				Number = GameObject.Find ("Number_" + i.ToString ());
				Number.GetComponent<UILabel> ().text = (j + 1).ToString ();

				Score = GameObject.Find ("Score_" + i.ToString ());
				Score.GetComponent<UILabel> ().text = individualData [0];

				Country = GameObject.Find ("Country_" + i.ToString ());

				if (individualData != null) {
					if (individualData [5].Length > 6) { 
						Country.GetComponent<UILabel> ().text = individualData [6];
					} else {
						Country.GetComponent<UILabel> ().text = individualData [5];
					}

				}


				if (j == MyPositionIndex) {
					Strip [i].GetComponent<UISprite> ().spriteName = "strip_selected";
				}


			}
			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}
		}

		if (!ShowDataWeek) {
			NGUITools.SetActive (NoticeBoardText, true);

			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}

		} else {
			NGUITools.SetActive (NoticeBoardText, false);
		}

	}

	/// <summary>
	/// Same in-place filter as RemoveTodayData_WorldRanking, keeping records whose age is within
	/// StartPoint to Endpoint, and only while ShowDataWeek is true. It then sets week_PositionIndex
	/// the same way.
	/// </summary>
	void RemoveWeekData_WorldRanking (int j, int i, string UID)
	{

		while (j != temp_DataLine.Count) {
			string data1 = temp_DataLine [j];
			string[] individualData = Regex.Split (data1, "##");
			if (DateTime.TryParse (individualData [7], out changeDate)) {
				changeDate = DateTime.Parse (individualData [7]);
			}
			TimeSpan dt = currentDate.Date.Subtract (changeDate.Date);
			caldays = dt.Days.ToString ();

			if (Convert.ToInt32 (caldays) >= StartPoint && Convert.ToInt32 (caldays) <= Endpoint && ShowDataWeek) {
				j++;
			} else {
				temp_DataLine.RemoveAt (j);

			}
		}

		for (int z = 0; z < temp_DataLine.Count; z++) {
			if (temp_DataLine [z].Contains ("##" + UID + "##")) {
				MyPositionIndex = z;
				j = z;
				if (MyPositionIndex >= 10) {
					j = j - 5;
					i = 0;
					week_PositionIndex = j;
				}
			}

		}
	}

	/// <summary>
	/// Week version of the Top 10 filler: the first ten records of the current week in server
	/// order.
	/// </summary>
	void SplitDataWeekWise_TopTenRanking (int j, int i)
	{
		if (DataLine != null) {
			// Called here because this path does not go through the world-ranking code, which is
			// the only other place that sets the range.
			CalculateStartPoint (currentDate);
			for (; j != DataLine.Length && i != 10; j++) {
				string data1 = DataLine [j];
				string[] individualData = Regex.Split (data1, "##");
				if (DateTime.TryParse (individualData [7], out changeDate)) {
					changeDate = DateTime.Parse (individualData [7]);
				}
				TimeSpan dt = currentDate.Date.Subtract (changeDate.Date);
				caldays = dt.Days.ToString ();

				if (Convert.ToInt32 (caldays) >= StartPoint && Convert.ToInt32 (caldays) <= Endpoint) {
					Icon = GameObject.Find ("Icon_" + i.ToString ());
					if (Convert.ToInt32 (individualData [3]) > 0 && Convert.ToInt32 (individualData [3]) < 11) { 
						Icon.GetComponent<UISprite> ().spriteName = "character_" + individualData [3];
					} else {
						int num = UnityEngine.Random.Range (1, 11);
						Icon.GetComponent<UISprite> ().spriteName = "character_" + num.ToString ();
					}

					CheckStars (Convert.ToInt32 (individualData [2]), i);

					Name = GameObject.Find ("Name_" + i.ToString ());
					Name.GetComponent<UILabel> ().text = individualData [1];

					Number = GameObject.Find ("Number_" + i.ToString ());
					Number.GetComponent<UILabel> ().text = (i + 1).ToString ();

					Score = GameObject.Find ("Score_" + i.ToString ());
					Score.GetComponent<UILabel> ().text = individualData [0];

					Country = GameObject.Find ("Country_" + i.ToString ());

					if (individualData != null) {
						if (individualData [5].Length > 6) { 
							Country.GetComponent<UILabel> ().text = individualData [6];
						} else {
							Country.GetComponent<UILabel> ().text = individualData [5];
						}

					}


					i++;

					if (NGUITools.GetActive (NoticeBoardText)) {
						NGUITools.SetActive (NoticeBoardText, false);
					}
				}
			}
				
			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}
		}
	}
		
	/// <summary>
	/// Month version of the world-ranking view. Records count if they are less than
	/// TotalDaysInMonth days old and fall in the same calendar month as today.
	/// </summary>
	void SplitDataMonthWise_WorldRanking (int j, int i, string UID)
	{

		ShowDataMonth = false;

		temp_DataLine = new List<string> ();

		month_PositionIndex = 0;

		if (DataLine != null) {

			for (int z = 0; z < DataLine.Length; z++) {

				temp_DataLine.Add (DataLine [z]);
				if (DataLine [z].Contains ("##" + UID + "##")) {
					MyPositionIndex = z;
					string data1 = temp_DataLine [z];
					string[] individualData = Regex.Split (data1, "##");
					if (DateTime.TryParse (individualData [7], out changeDate)) {
						changeDate = DateTime.Parse (individualData [7]);
					}
					// Unlike the day and week filters, this age keeps the time of day.
					// TimeSpan.Days takes only the whole days, so a record 30 hours old is 1 day
					// old.
					TimeSpan dt = currentDate.Subtract (changeDate);
					check_caldays = dt.Days.ToString ();
					// The month-number test stops a record from late last month passing the day
					// test. On 15 March, 1 March is 14 days old and kept, while 28 February is 15
					// days old and dropped.
					if (Convert.ToInt32 (check_caldays) >= 0 && Convert.ToInt32 (check_caldays) < TotalDaysInMonth) {
						if (changeDate.Month.Equals (currentDate.Month)) {
							ShowDataMonth = true;
						}
					}
				}
			}
			RemoveMonthData_WorldRanking (j, i, UID);

			j = month_PositionIndex;

			// This loop does not test ShowDataMonth, but when that flag is false the filter has
			// already emptied temp_DataLine, so the loop runs zero times.
			for (; j != temp_DataLine.Count && i != 10; i++, j++) {

				string data1 = temp_DataLine [j];

				string[] individualData = Regex.Split (data1, "##");

				Icon = GameObject.Find ("Icon_" + i.ToString ());
				if (Convert.ToInt32 (individualData [3]) > 0 && Convert.ToInt32 (individualData [3]) < 11) { 
					Icon.GetComponent<UISprite> ().spriteName = "character_" + individualData [3];
				} else {
					int num = UnityEngine.Random.Range (1, 11);
					Icon.GetComponent<UISprite> ().spriteName = "character_" + num.ToString ();
				}

				CheckStars (Convert.ToInt32 (individualData [2]), i);

				Name = GameObject.Find ("Name_" + i.ToString ());
				Name.GetComponent<UILabel> ().text = individualData [1];

				Number = GameObject.Find ("Number_" + i.ToString ());
				Number.GetComponent<UILabel> ().text = (j + 1).ToString ();

				Score = GameObject.Find ("Score_" + i.ToString ());
				Score.GetComponent<UILabel> ().text = individualData [0];

				Country = GameObject.Find ("Country_" + i.ToString ());

				if (individualData != null) {
					if (individualData [5].Length > 6) { 
						Country.GetComponent<UILabel> ().text = individualData [6];
					} else {
						Country.GetComponent<UILabel> ().text = individualData [5];
					}

				}


				if (j == MyPositionIndex) {
					Strip [i].GetComponent<UISprite> ().spriteName = "strip_selected";
				}

			}

			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}
		}

		if (!ShowDataMonth) {
			NGUITools.SetActive (NoticeBoardText, true);

			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}

		} else {
			NGUITools.SetActive (NoticeBoardText, false);
		}

	}

	/// <summary>
	/// Same in-place filter as the other Remove methods. A record passing both month tests, while
	/// ShowDataMonth is true, skips past RemoveAt with continue; every other record falls through
	/// and is removed.
	/// </summary>
	void RemoveMonthData_WorldRanking (int j, int i, string UID)
	{
		while (j != temp_DataLine.Count) {
			string data1 = temp_DataLine [j];
			string[] individualData = Regex.Split (data1, "##");
			if (DateTime.TryParse (individualData [7], out changeDate)) {
				changeDate = DateTime.Parse (individualData [7]);
			}
			TimeSpan dt = currentDate.Subtract (changeDate);
			caldays = dt.Days.ToString ();

			if (Convert.ToInt32 (caldays) >= 0 && Convert.ToInt32 (caldays) < TotalDaysInMonth) {

				if (changeDate.Month.Equals (currentDate.Month) && ShowDataMonth) {
					j++;
					continue;
				}
			} 
			temp_DataLine.RemoveAt (j);



		}

		for (int z = 0; z < temp_DataLine.Count; z++) {
			if (temp_DataLine [z].Contains ("##" + UID + "##")) {
				MyPositionIndex = z;
				j = z;
				if (MyPositionIndex >= 10) {
					j = j - 5;
					i = 0;
					month_PositionIndex = j;
				}
			}

		}
	}

	/// <summary>
	/// Month version of the Top 10 filler: the first ten records from the current calendar month,
	/// in server order, ranked 1 to 10.
	/// </summary>
	void SplitDataMonthWise_TopTenRanking (int j, int i)
	{
		if (DataLine != null) {
			for (; j != DataLine.Length && i != 10; j++) {
				string data1 = DataLine [j];
				string[] individualData = Regex.Split (data1, "##");
				if (DateTime.TryParse (individualData [7], out changeDate)) {
					changeDate = DateTime.Parse (individualData [7]);
				}
				TimeSpan dt = currentDate.Subtract (changeDate);
				caldays = dt.Days.ToString ();
	
				if (Convert.ToInt32 (caldays) >= 0 && Convert.ToInt32 (caldays) < TotalDaysInMonth) {
					if (changeDate.Month.Equals (currentDate.Month)) {

						Icon = GameObject.Find ("Icon_" + i.ToString ());
						if (Convert.ToInt32 (individualData [3]) > 0 && Convert.ToInt32 (individualData [3]) < 11) { 
							Icon.GetComponent<UISprite> ().spriteName = "character_" + individualData [3];
						} else {
							int num = UnityEngine.Random.Range (1, 11);
							Icon.GetComponent<UISprite> ().spriteName = "character_" + num.ToString ();
						}
						CheckStars (Convert.ToInt32 (individualData [2]), i);

						Name = GameObject.Find ("Name_" + i.ToString ());
						Name.GetComponent<UILabel> ().text = individualData [1];

						Number = GameObject.Find ("Number_" + i.ToString ());
						Number.GetComponent<UILabel> ().text = (i + 1).ToString ();

						Score = GameObject.Find ("Score_" + i.ToString ());
						Score.GetComponent<UILabel> ().text = individualData [0];

						Country = GameObject.Find ("Country_" + i.ToString ());

						if (individualData != null) {
							if (individualData [5].Length > 6) { 
								Country.GetComponent<UILabel> ().text = individualData [6];
							} else {
								Country.GetComponent<UILabel> ().text = individualData [5];
							}

						}


						i++;

						if (NGUITools.GetActive (NoticeBoardText)) {
							NGUITools.SetActive (NoticeBoardText, false);
						}
					}

				}

			}
				

			for (; i < DL; i++) {
				NGUITools.SetActive (Strip [i], false);
			}
		}
	}

	/// <summary>
	/// Sets the week as the days since the most recent Sunday: StartPoint is always 0, and Endpoint
	/// is the DayOfWeek number from Sunday 0 to Saturday 6. On a Wednesday (3), records 0 to 3 days
	/// old pass, covering Sunday through Wednesday.
	/// </summary>
	void CalculateStartPoint (DateTime DOW)
	{

		int dayOfWeek = (int)DOW.DayOfWeek;
		if (dayOfWeek == 0) {
			StartPoint = 0;
			Endpoint = 0;
		} else if (dayOfWeek == 1) {
			StartPoint = 0;
			Endpoint = 1;
		}  else if (dayOfWeek == 2) {
			StartPoint = 0;
			Endpoint = 2;
		} else if (dayOfWeek == 3) {
			StartPoint = 0;
			Endpoint = 3;
		} else if (dayOfWeek == 4) {
			StartPoint = 0;
			Endpoint = 4;
		} else if (dayOfWeek == 5) {
			StartPoint = 0;
			Endpoint = 5;
		} else if (dayOfWeek == 6) {
			StartPoint = 0;
			Endpoint = 6;
		}
	}

	/// <summary>
	/// Leaves the leaderboard and returns to the main menu scene, as the Escape key does.
	/// </summary>
	void okButtonClick ()
	{
		Application.LoadLevel ("Scene_MainMenu");
	}

}
