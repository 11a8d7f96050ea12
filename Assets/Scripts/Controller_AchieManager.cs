/*
 * Tracks four achievement ladders (distance, crash, delivery, car value), each a level from 0 to
 * 4, plus a licence level from 1 to 9, all mirrored into PlayerPrefs. Awake loads or seeds the
 * saved values and keeps the object alive across scenes. Update polls the shared counters in
 * Controller_StaticValues every two time units and raises a level when its threshold is met,
 * saving at once and resetting every counter except car value. CheckLice promotes the licence from
 * those levels, and OpenAchie reflects them in the achievement panel.
 */
using UnityEngine;

public class Controller_AchieManager : MonoBehaviour 
{
	/// <summary>
	/// Achievement levels from 0 to 4 per ladder; each also selects the switch case in its check
	/// method, and a value above 4 matches no case, so that ladder stops advancing.
	/// </summary>
	private int achie_OpenCrash;
	private int achie_OpenDistance;
	private int achie_OpenDelivary;
	private int achie_OpenCarValue;
	
	/// <summary>
	/// Licence level from 1 to 9; a fresh save starts at 1, stored under the key totalLicence.
	/// </summary>
	private int totalLicence = 1;
	/// <summary>
	/// Interval between achievement checks, in the units of Controller_StaticValues.currentTime
	/// rather than frames.
	/// </summary>
	private float achieCheckTime_Gap = 2.0f;
	/// <summary>
	/// Next time a check is due; it starts at 0, so the first Update checks at once.
	/// </summary>
	private float achieCheckTime;
	
	/// <summary>
	/// Achievement panel, looked up only when OpenAchie first needs it.
	/// </summary>
	private GameObject gameObject_Achie;
	
	void Awake()
	{
		// Keeps one manager across scene loads, so the in-memory levels and the check timer
		// survive.
		DontDestroyOnLoad(gameObject);
		GetPrefValues();
	}
	
	public void GetPrefValues()
	{
		// Only the crash key is tested; if it exists the other four are read too, and any of them
		// that is missing comes back as GetInt's default of 0.
		if(PlayerPrefs.HasKey("achie_OpenCrash"))
		{
			achie_OpenCrash = PlayerPrefs.GetInt("achie_OpenCrash");
			achie_OpenDistance = PlayerPrefs.GetInt("achie_OpenDistance");
			achie_OpenDelivary = PlayerPrefs.GetInt("achie_OpenDelivary");
			achie_OpenCarValue = PlayerPrefs.GetInt("achie_OpenCarValue");
			totalLicence = PlayerPrefs.GetInt("totalLicence");
		}
		else
		{
			// First run: seed every key so later loads take the read branch.
			achie_OpenCrash = 0;
			achie_OpenDistance = 0;
			achie_OpenDelivary = 0;
			achie_OpenCarValue = 0;
			totalLicence = 1;
			
			PlayerPrefs.SetInt("achie_OpenCrash",achie_OpenCrash);
			PlayerPrefs.SetInt("achie_OpenDistance",achie_OpenDistance);
			PlayerPrefs.SetInt("achie_OpenDelivary",achie_OpenDelivary);
			PlayerPrefs.SetInt("achie_OpenCarValue",achie_OpenCarValue);
			PlayerPrefs.SetInt("totalLicence",totalLicence);
		}	
	}

	void Start () 
	{
		// The licence is checked once when the manager starts, against the levels loaded in Awake.
		CheckLice();
	
	}
	
	void Update()
	{
		// Throttles checking: with the 2.0 gap, a check at currentTime 5.3 makes the next one due
		// at 7.3.
		if(Controller_StaticValues.currentTime >= achieCheckTime)
		{
			achieCheckTime = Controller_StaticValues.currentTime + achieCheckTime_Gap;
			
			CheckAchievement();
		}
	}
	
	public void OpenAchie()
	{
		// Reloads from PlayerPrefs first; every level change is saved as soon as it happens, so
		// this matches the in-memory values.
		GetPrefValues();
		
		// The panel must exist at UI Root/Achievment the first time this runs, or the child
		// lookups below fail.
		if(gameObject_Achie == null)
			gameObject_Achie = GameObject.Find("UI Root/Achievment");
			
		// Each ladder owns four consecutive children: distance Achi_1..4, crash Achi_5..8,
		// delivery Achi_9..12, car value Achi_13..16. Level n hides isLocked on the first n
		// children of its block; for example, crash level 2 unlocks Achi_5 and Achi_6. Locks are
		// only hidden here, never shown again.
		for(int i = 1; i < 5; i ++)
		{
			if(achie_OpenDistance >= i)
				NGUITools.SetActive(gameObject_Achie.transform.FindChild("Achi_"+i).transform.FindChild("isLocked").gameObject,false);
			
			if(achie_OpenCrash >= i)
				NGUITools.SetActive(gameObject_Achie.transform.FindChild("Achi_"+(i+4)).transform.FindChild("isLocked").gameObject,false);
			
			if(achie_OpenDelivary >= i)
				NGUITools.SetActive(gameObject_Achie.transform.FindChild("Achi_"+(i+8)).transform.FindChild("isLocked").gameObject,false);
			
			if(achie_OpenCarValue >= i)
				NGUITools.SetActive(gameObject_Achie.transform.FindChild("Achi_"+(i+12)).transform.FindChild("isLocked").gameObject,false);
		}
	}
	/// <summary>
	/// Each of these writes the current in-memory level to its PlayerPrefs key; they take no
	/// argument, so they only persist what the check methods have already set.
	/// </summary>
	public void SetPrefab_Achie_OpenDistance() { PlayerPrefs.SetInt("achie_OpenDistance",achie_OpenDistance); }
	public void SetPrefab_Achie_OpenCrash() { PlayerPrefs.SetInt("achie_OpenCrash",achie_OpenCrash); }
	public void SetPrefab_Achie_OpenDelivary() { PlayerPrefs.SetInt("achie_OpenDelivary",achie_OpenDelivary); }
	public void SetPrefab_Achie_OpenCarValue() { PlayerPrefs.SetInt("achie_OpenCarValue",achie_OpenCarValue); }
	private void SetPrefab_totalLicence() { PlayerPrefs.SetInt("totalLicence",totalLicence); }
	
	/// <summary>
	/// Advances the licence at most one step per call, each step gated on one achievement level:
	/// 1→2 needs crash 1, 2→3 distance 1, 3→4 crash 2, 4→5 distance 2, 5→6 delivery 1, 6→7 distance
	/// 3, 7→8 delivery 3, 8→9 car value 4. Each promotion also sets
	/// Controller_StaticValues.currentCat to the new licence and saves it; 9 is final.
	/// </summary>
	public void CheckLice()
	{
		switch(totalLicence)
		{
			case 1:
				if(achie_OpenCrash >= 1)
				{
					totalLicence = 2;
					Controller_StaticValues.currentCat = 2; 
					SetPrefab_totalLicence();
				} 	
			break;
			
			case 2:
				if(achie_OpenDistance >= 1)
				{
					totalLicence = 3;				
					Controller_StaticValues.currentCat = 3; 
					SetPrefab_totalLicence();					
				}			
			break;
			
			case 3:
				if(achie_OpenCrash >= 2)
				{
					totalLicence = 4;
					Controller_StaticValues.currentCat = 4;					
					SetPrefab_totalLicence();				
				}		
			break;
			
			case 4:
				if(achie_OpenDistance >= 2)
				{
					totalLicence = 5;
					Controller_StaticValues.currentCat = 5; 					
					SetPrefab_totalLicence();				
				}
			break;
			
			case 5:
				if(achie_OpenDelivary >= 1)
				{
					totalLicence = 6;
					Controller_StaticValues.currentCat = 6; 
					SetPrefab_totalLicence();			
				}			
			break;
			
			case 6:
				if(achie_OpenDistance >= 3)
				{
					totalLicence = 7;
					Controller_StaticValues.currentCat = 7; 
					SetPrefab_totalLicence();				
				}		
			break;
			
			case 7:
				if(achie_OpenDelivary >= 3)
				{
					totalLicence = 8;
					Controller_StaticValues.currentCat = 8;
					SetPrefab_totalLicence();					
				}	
			break;
			
			case 8:
				if(achie_OpenCarValue >= 4)
				{
					totalLicence = 9;
					Controller_StaticValues.currentCat = 9;
					SetPrefab_totalLicence();					
				}		
			break;
			
			case 9:			
			break;
		}
	}
	
	/// <summary>
	/// Runs the four ladders in a fixed order; each can advance at most one level per call.
	/// </summary>
	public void CheckAchievement()
	{
		CheckAchie_Distance();
		CheckAchie_Crash();
		CheckAchie_Delivery();
		CheckAchie_Engine();
	}
	
	/// <summary>
	/// The distance thresholds of 1000, 10000, 50000 and 100000 each count from zero, because the
	/// counter resets on every unlock: reaching level 2 takes 1000 and then another 10000. Level 4
	/// is final.
	/// </summary>
	private void CheckAchie_Distance()
	{
		switch(achie_OpenDistance)
		{
			
			case 0:
				if(Controller_StaticValues.totalDistance >= 1000)
				{
					// Reset so the next threshold measures fresh distance only.
					Controller_StaticValues.totalDistance = 0;
					
					achie_OpenDistance = 1;
					
					SetPrefab_Achie_OpenDistance();
					// A Controller_Message object must be in the scene whenever an unlock happens.
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked SMART RIDER Achievement");
				}
			break;
		
			case 1:
				if(Controller_StaticValues.totalDistance >= 10000)
				{
					Controller_StaticValues.totalDistance = 0;
					
					achie_OpenDistance = 2;
					
					SetPrefab_Achie_OpenDistance();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked CRAZY RUNNER Achievement");
				}
			break;
		
			case 2:
				if(Controller_StaticValues.totalDistance >= 50000)
				{
					Controller_StaticValues.totalDistance = 0;
					
					achie_OpenDistance = 3;
					
					SetPrefab_Achie_OpenDistance();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked AMAZING RUN Achievement");
				}
			break;
			
			case 3:
				if(Controller_StaticValues.totalDistance >= 100000)
				{
					Controller_StaticValues.totalDistance = 0;
					
					achie_OpenDistance = 4;
					
					SetPrefab_Achie_OpenDistance();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked DOWNTOWN CHASER Achievement");
				}
			break;
			
			case 4:
			break;
		}
	}
	
	/// <summary>
	/// Same pattern as distance, with crash thresholds of 50, 100, 500 and 1000, each counted after
	/// a reset.
	/// </summary>
	private void CheckAchie_Crash()
	{
	
		switch(achie_OpenCrash)
		{
			case 0:
				if(Controller_StaticValues.totalCrash >= 50)
				{
					Controller_StaticValues.totalCrash = 0;
					
					achie_OpenCrash = 1;
					
					SetPrefab_Achie_OpenCrash();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked LITTLE WRECKER Achievement");
				}
			break;		
		
			case 1:
				if(Controller_StaticValues.totalCrash >= 100)
				{
					Controller_StaticValues.totalCrash = 0;
					
					achie_OpenCrash = 2;
					
					SetPrefab_Achie_OpenCrash();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked ROAD SLAMMER Achievement");
				}
			break;
		
			case 2:
				if(Controller_StaticValues.totalCrash >= 500)
				{
					Controller_StaticValues.totalCrash = 0;
					
					achie_OpenCrash = 3;
					
					SetPrefab_Achie_OpenCrash();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked DEMOLISHER Achievement");
				}
			break;
			
			case 3:
				if(Controller_StaticValues.totalCrash >= 1000)
				{
					Controller_StaticValues.totalCrash = 0;
					
					achie_OpenCrash = 4;
				
					SetPrefab_Achie_OpenCrash();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked DOWNTOWN CRUSHER Achievement");
				}
			break;
			
			case 4:
			break;
		}
	}
	
	/// <summary>
	/// Delivery thresholds of 10, 50, 500 and 1000, each counted from zero after the previous
	/// unlock.
	/// </summary>
	private void CheckAchie_Delivery()
	{
	
		switch(achie_OpenDelivary)
		{
			case 0:
			if(Controller_StaticValues.totalDelivery >= 10)
				{
					Controller_StaticValues.totalDelivery = 0;
					
					achie_OpenDelivary = 1;
					
					SetPrefab_Achie_OpenDelivary();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked FIRST MET Achievement");
				}
			break;
			
			case 1:
				if(Controller_StaticValues.totalDelivery >= 50)
				{
					Controller_StaticValues.totalDelivery = 0;
					
					achie_OpenDelivary = 2;
				
					SetPrefab_Achie_OpenDelivary();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked TOWN TRAVELLER Achievement");
				}
			break;
		
			case 2:
				if(Controller_StaticValues.totalDelivery >= 500)
				{
					Controller_StaticValues.totalDelivery = 0;
					
					achie_OpenDelivary = 3;
				
					SetPrefab_Achie_OpenDelivary();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked PEOPLE'S CHOICE  Achievement");
				}
			break;
		
			case 3:
				if(Controller_StaticValues.totalDelivery >= 1000)
				{
					Controller_StaticValues.totalDelivery = 0;
					
					achie_OpenDelivary = 4;
				
					SetPrefab_Achie_OpenDelivary();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked DOWNTOWN CHAUFFEUR Achievement");
				}
			break;
			
			case 4:
			break;
		}
	}
	
	/// <summary>
	/// Unlike the other ladders, totalCarValue is compared with the level number itself and never
	/// reset, so a value of 3 climbs one level per check: 0→1, 1→2, 2→3 over three checks. The 0→1
	/// step shows no message.
	/// </summary>
	private void CheckAchie_Engine()
	{
	
		switch(achie_OpenCarValue)
		{
			case 0:
				if(Controller_StaticValues.totalCarValue >= 1)
				{
					
					achie_OpenCarValue = 1;
				
					SetPrefab_Achie_OpenCarValue();
				}
			break;
			
			case 1:
				if(Controller_StaticValues.totalCarValue >= 2)
				{
					
					achie_OpenCarValue = 2;
				
					SetPrefab_Achie_OpenCarValue();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked LATINO HEAT Achievement");
				}
			break;
			
			case 2:
				if(Controller_StaticValues.totalCarValue >= 3)
				{
					
					achie_OpenCarValue = 3;
				
					SetPrefab_Achie_OpenCarValue();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked BULL DOG  Achievement");
				}
			break;
		
			case 3:
				if(Controller_StaticValues.totalCarValue >= 4)
				{
					
					achie_OpenCarValue = 4;
				
					SetPrefab_Achie_OpenCarValue();
					GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Unlocked HOT STREAK Achievement");
				}
			break;	
			
			case 4:
			break;
		}
	}
	
	/// <summary>
	/// Current licence level, as last loaded or promoted.
	/// </summary>
	public int GetLice() { return totalLicence; }
}
