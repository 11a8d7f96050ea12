/*
 * Drives a garage screen in which the player browses five cars in a carousel and buys or selects
 * upgrades in five categories (top speed, texture, steering, repair, tyres), each with four
 * options. Unlock flags and selected indices live in int arrays and fields. Awake loads them from
 * PlayerPrefs, or on first run writes the defaults there, and each purchase or selection writes
 * its own key back. Option handlers either select an unlocked option, pushing its values into
 * Controller_StaticValues, or record an item ID in itemToBuy and open a buy prompt. That prompt's
 * Buy button deducts money and routes the ID to the right category. currentScene tracks which
 * options panel is open, so its slide-out animation can play before another panel opens or the
 * scene changes.
 */
using UnityEngine;

public class Controller_Garage : MonoBehaviour
{
    /// <summary>
    /// Starts as NONE, so MakeGo and Activate do nothing until Start sets MAIN_SCREEN; afterwards
    /// it names the open options panel, one of the byte constants below.
    /// </summary>
    private byte currentScene = NONE;
	
	private int[] speed_TotalUnlocked = new int[4];   //speedLockedArray  1 means unlocked   0 means locked
	private int[] texture_TotalUnlocked = new int[4];
	private int[] steer_TotalUnlocked = new int[4];
	private int[] repair_TotalUnlocked = new int[4];
	private int[] tyre_TotalUnlocked = new int[4];
	/// <summary>
	/// Five entries, one per car in the carousel; car_TotalUnlocked[n-1] is the flag for
	/// currentCar_Showing n.
	/// </summary>
	private int[] car_TotalUnlocked = new int[5];
	
	/// <summary>
	/// Panel states stored in currentScene; the values are only compared, so they must stay
	/// distinct from each other and from NONE.
	/// </summary>
	private const byte MAIN_SCREEN = 1;
	private const byte TOP_SPEED_OPTIONS = 2;
	private const byte TEXTURE_OPTIONS = 3;
	private const byte STEER_OPTIONS = 4;
	private const byte REPAIR_OPTIONS = 5;
	private const byte TYRE_OPTIONS = 6;
	private const byte NONE = 99;
	
	/// <summary>
	/// The five car models; ShowCar positions and activates three of them at a time.
	/// </summary>
	public GameObject car_1;
	public GameObject car_2;
	public GameObject car_3;
	public GameObject car_4;
	public GameObject car_5;
	/// <summary>
	/// Lock marker and buy button, both shown by ShowCar for a locked car and both hidden by
	/// Clicked_BuyCar.
	/// </summary>
	public GameObject isCarLocked;
	public GameObject buy;
	
	/// <summary>
	/// Hidden by DisableArrows while a car purchase prompt is open; the start button is also shown
	/// or hidden by ShowCar depending on the car's lock state.
	/// </summary>
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject gameStartButton;
	
	/// <summary>
	/// Carousel numbers are 1-based, 1 to 5; prev and next are the wrap-around neighbours, e.g.
	/// current 1 gives prev 5 and next 2.
	/// </summary>
	private int currentCar_Showing = 1;
	private int prevCar_Showing = 1;
	private int nextCar_Showing = 1;
	
	/// <summary>
	/// World positions for the three visible cars: the centre slot, a left slot pushed back by one
	/// unit in z, and a right slot.
	/// </summary>
	private Vector3 currentCarPos = new Vector3(0.0f, -0.5f, 0.0f);
	private Vector3 prevCarPos = new Vector3(-7.0f, -0.5f, 1.0f);
	private Vector3 nextCarPos = new Vector3(6.0f, -0.5f, 0.0f);
	
	/// <summary>
	/// Item IDs form contiguous blocks of four per category in the order speed, texture, steer,
	/// repair, tyre, then cars. Clicked_Buy relies on this order and on each block's _0 and _3
	/// bounds to route a purchase, so any new IDs must keep the blocks contiguous and ascending.
	/// </summary>
	const byte CAT_SPEED_ITEM_0=1;
	const byte CAT_SPEED_ITEM_1=2;
	const byte CAT_SPEED_ITEM_2=3;
	const byte CAT_SPEED_ITEM_3=4;
	
	const byte CAT_TEXTURE_ITEM_0=5;
	const byte CAT_TEXTURE_ITEM_1=6;
	const byte CAT_TEXTURE_ITEM_2=7;
	const byte CAT_TEXTURE_ITEM_3=8;
	
	const byte CAT_STEER_ITEM_0=9;
	const byte CAT_STEER_ITEM_1=10;
	const byte CAT_STEER_ITEM_2=11;
	const byte CAT_STEER_ITEM_3=12;
	
	const byte CAT_REPAIR_ITEM_0=13;
	const byte CAT_REPAIR_ITEM_1=14;
	const byte CAT_REPAIR_ITEM_2=15;
	const byte CAT_REPAIR_ITEM_3=16;
	
	const byte CAT_TYRE_ITEM_0=17;
	const byte CAT_TYRE_ITEM_1=18;
	const byte CAT_TYRE_ITEM_2=19;
	const byte CAT_TYRE_ITEM_3=20;
	
	/// <summary>
	/// Car IDs start at 21; Clicked_BuyCar builds them as CAT_CAR_ITEM_1 plus the car number minus
	/// one.
	/// </summary>
	const byte CAT_CAR_ITEM_1=21;
	const byte CAT_CAR_ITEM_2=22;
	const byte CAT_CAR_ITEM_3=23;
	const byte CAT_CAR_ITEM_4=24;
	const byte CAT_CAR_ITEM_5=25;
	const byte CAT_CAR_ITEM_6=26;
	
	/// <summary>
	/// ID of the item the open buy prompt refers to. The option handlers and Clicked_BuyCar set it,
	/// Clicked_Buy reads it, and no method shown clears it after a purchase.
	/// </summary>
	private byte itemToBuy = NONE;
	
	/// <summary>
	/// Index 0 to 3 of the selected option in each category; defaults to 0 and is overwritten from
	/// PlayerPrefs when saved data exists.
	/// </summary>
	private int speed_CurrentSelected;
	private int texture_CurrentSelected;
	private int steer_CurrentSelected;
	private int repair_CurrentSelected;
	private int tyre_CurrentSelected;
	private int car_CurrentSelected; 
	
	private GameObject Options_TopSpeed;
	private GameObject Options_Textures;
	private GameObject Options_Steer;
	private GameObject Options_Repair;
	private GameObject Options_Tyre;
	
	private GameObject Prompt_Buy;
	
	public GameObject car;
	public float rotSpeed;
	/// <summary>
	/// Object whose default animation Clicked_Buy plays when the player cannot afford the item.
	/// </summary>
	public GameObject noMoney;
	
	private int inAccount = 1000;
	/// <summary>
	/// Price shown in the open buy prompt; SetBuyPrompt replaces it, and Clicked_Buy compares it
	/// with Controller_StaticValues.currentMoney.
	/// </summary>
	private int currentCost = 1000;
	
	/// <summary>
	/// Start and end positions of the first touch, used for the swipe detection in Update.
	/// </summary>
	private Vector2 touchStartPos;
	private Vector2 touchEndPos;
	
	/// <summary>
	/// Car thumbnail sprites; their colliders are turned off while a car purchase prompt is open.
	/// </summary>
	public UISprite sprite_Car_1;
	public UISprite sprite_Car_2;
	public UISprite sprite_Car_3;
	public UISprite sprite_Car_4;
	public UISprite sprite_Car_5;
	
	/// <summary>
	/// Second sprite per car, tinted in Update to show whether the car on show is unlocked (green)
	/// or locked (red).
	/// </summary>
	public UISprite sprite_Car_1_1;
	public UISprite sprite_Car_2_1;
	public UISprite sprite_Car_3_1;
	public UISprite sprite_Car_4_1;
	public UISprite sprite_Car_5_1;
	
	/// <summary>
	/// Seeds each category with option 0 unlocked and the rest locked before GetPrefabs runs, so on
	/// first launch these defaults are what get saved. When saved data exists, the arrays are
	/// replaced wholesale. Then it computes the carousel neighbours and shows the starting car.
	/// </summary>
	void Awake() 
	{	
		// Publishes to the shared static values that the garage is the loaded scene and that no
		// game session is running.
		Controller_StaticValues.currentLoadedScene = Controller_StaticValues.SCENE_GARAGE;
        Controller_StaticValues.currentGameState = Controller_StaticValues.NOT_IN_SCENE;
		
		speed_TotalUnlocked[0]=1;
		speed_TotalUnlocked[1]=0;
		speed_TotalUnlocked[2]=0;
		speed_TotalUnlocked[3]=0;
		
		texture_TotalUnlocked[0]=1;
		texture_TotalUnlocked[1]=0;
		texture_TotalUnlocked[2]=0;
		texture_TotalUnlocked[3]=0;
		
	    steer_TotalUnlocked[0]=1;
		steer_TotalUnlocked[1]=0;
		steer_TotalUnlocked[2]=0;
		steer_TotalUnlocked[3]=0;
		
		repair_TotalUnlocked[0]=1;
		repair_TotalUnlocked[1]=0;
		repair_TotalUnlocked[2]=0;
		repair_TotalUnlocked[3]=0;
		
		tyre_TotalUnlocked[0]=1;
		tyre_TotalUnlocked[1]=0;
		tyre_TotalUnlocked[2]=0;
		tyre_TotalUnlocked[3]=0;
		
		car_TotalUnlocked[0]=1;
		car_TotalUnlocked[1]=0;
		car_TotalUnlocked[2]=0;
		car_TotalUnlocked[3]=0;
		car_TotalUnlocked[4]=0;

	
    	// Must follow the seeding above, because GetPrefabs either overwrites these arrays from
    	// storage or persists them as they are.
    	GetPrefabs();
		
		// Wraps the neighbours into 1..5; ShowCar recomputes the same values from
		// currentCar_Showing.
		prevCar_Showing = currentCar_Showing -1;
		if(prevCar_Showing<1)
		{
			prevCar_Showing = 5;
		}
		
		nextCar_Showing = currentCar_Showing +1;
		if(nextCar_Showing>5)
		{
			nextCar_Showing = 1;
		}
		ShowCar();
		
	}
	
	/// <summary>
	/// Writes all six unlock arrays and six selected indices to PlayerPrefs under keys matching the
	/// field names; GetPrefabs reads the same keys back.
	/// </summary>
	void SetPrefabs()
	{
		PlayerPrefsX.SetIntArray("speed_TotalUnlocked",speed_TotalUnlocked);
		PlayerPrefsX.SetIntArray("texture_TotalUnlocked",texture_TotalUnlocked);
		PlayerPrefsX.SetIntArray("steer_TotalUnlocked",steer_TotalUnlocked);
		PlayerPrefsX.SetIntArray("repair_TotalUnlocked",repair_TotalUnlocked);
		PlayerPrefsX.SetIntArray("tyre_TotalUnlocked",tyre_TotalUnlocked);
		PlayerPrefsX.SetIntArray("car_TotalUnlocked",car_TotalUnlocked);
		
		PlayerPrefs.SetInt("speed_CurrentSelected",speed_CurrentSelected);
		PlayerPrefs.SetInt("texture_CurrentSelected",texture_CurrentSelected);
		PlayerPrefs.SetInt("steer_CurrentSelected",steer_CurrentSelected);
		PlayerPrefs.SetInt("repair_CurrentSelected",repair_CurrentSelected);
		PlayerPrefs.SetInt("tyre_CurrentSelected",tyre_CurrentSelected);
		PlayerPrefs.SetInt("car_CurrentSelected",car_CurrentSelected);
		
	}
	
	/// <summary>
	/// Only the key speed_CurrentSelected is checked as the marker for saved data. If it exists,
	/// every array and index is loaded; otherwise the in-memory defaults are saved. Loaded arrays
	/// replace the fields, so the option loops that use Length follow the stored array length.
	/// </summary>
	void GetPrefabs()
	{
		if(PlayerPrefs.HasKey("speed_CurrentSelected"))
		{
			speed_TotalUnlocked = PlayerPrefsX.GetIntArray("speed_TotalUnlocked");
			texture_TotalUnlocked = PlayerPrefsX.GetIntArray("texture_TotalUnlocked");
			steer_TotalUnlocked = PlayerPrefsX.GetIntArray("steer_TotalUnlocked");
			repair_TotalUnlocked = PlayerPrefsX.GetIntArray("repair_TotalUnlocked");
			tyre_TotalUnlocked = PlayerPrefsX.GetIntArray("tyre_TotalUnlocked");
			car_TotalUnlocked = PlayerPrefsX.GetIntArray("car_TotalUnlocked");
			
			speed_CurrentSelected=PlayerPrefs.GetInt("speed_CurrentSelected");
			texture_CurrentSelected=PlayerPrefs.GetInt("texture_CurrentSelected");
			steer_CurrentSelected=PlayerPrefs.GetInt("steer_CurrentSelected");
			repair_CurrentSelected=PlayerPrefs.GetInt("repair_CurrentSelected");
			tyre_CurrentSelected=PlayerPrefs.GetInt("tyre_CurrentSelected");
			car_CurrentSelected=PlayerPrefs.GetInt("car_CurrentSelected");
		}
		else
		{
			SetPrefabs();
		}
		
	}
	
	/// <summary>
	/// Looks up the prompt and options panels by their path under UI Root, which must exist in the
	/// scene. It hides the buy prompt and marks the main screen open before SetInitials refreshes
	/// every panel from the loaded state.
	/// </summary>
	void Start() 
	{	
		Prompt_Buy = GameObject.Find("UI Root/Prompt_Buy");
		
		Options_TopSpeed=GameObject.Find("UI Root/Options_TopSpeed");
		Options_Textures=GameObject.Find("UI Root/Options_Textures");
		Options_Steer=GameObject.Find("UI Root/Options_Steer");
		Options_Repair=GameObject.Find("UI Root/Options_Repair");
		Options_Tyre=GameObject.Find("UI Root/Options_Tyre");
		
		NGUITools.SetActive(Prompt_Buy,false);
		
		currentScene=MAIN_SCREEN;
		SetInitials(); 
	}
	

	
	/// <summary>
	/// Each frame handles the Escape key, recolours the car sprites for the car on show, and reads
	/// a single-finger swipe.
	/// </summary>
	void Update()
    {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Slides out any open panel, then waits 0.5 s before the main menu loads, giving the
			// out animation that long to run.
			MakeGo();
			Invoke("LaunchMenu",0.5f);
		}
		
		// Only the sprite of the car on show is tinted: green when its car_TotalUnlocked entry is
		// 1, red otherwise, with the other four set to white. Running every frame keeps the tint
		// current after a purchase.
		switch(currentCar_Showing)
		{
		case 1:
			if(car_TotalUnlocked[0] == 1)
			{
				sprite_Car_1_1.color = Color.green;
			}
			else
			{
				sprite_Car_1_1.color = Color.red;
			}
			sprite_Car_2_1.color = Color.white;
			sprite_Car_3_1.color = Color.white;
			sprite_Car_4_1.color = Color.white;
			sprite_Car_5_1.color = Color.white;
			break;
		case 2:
			sprite_Car_1_1.color = Color.white;
			if(car_TotalUnlocked[1] == 1)
			{
				sprite_Car_2_1.color = Color.green;
			}
			else
			{
				sprite_Car_2_1.color = Color.red;
			}
			sprite_Car_3_1.color = Color.white;
			sprite_Car_4_1.color = Color.white;
			sprite_Car_5_1.color = Color.white;
			break;
		case 3:
			sprite_Car_1_1.color = Color.white;
			sprite_Car_2_1.color = Color.white;
			if(car_TotalUnlocked[2] == 1)
			{
				sprite_Car_3_1.color = Color.green;
			}
			else
			{
				sprite_Car_3_1.color = Color.red;
			}
			sprite_Car_4_1.color = Color.white;
			sprite_Car_5_1.color = Color.white;
			break;
		case 4:
			sprite_Car_1_1.color = Color.white;
			sprite_Car_2_1.color = Color.white;
			sprite_Car_3_1.color = Color.white;
			if(car_TotalUnlocked[3] == 1)
			{
				sprite_Car_4_1.color = Color.green;
			}
			else
			{
				sprite_Car_4_1.color = Color.red;
			}
			sprite_Car_5_1.color = Color.white;
			break;
		case 5:
			sprite_Car_1_1.color = Color.white;
			sprite_Car_2_1.color = Color.white;
			sprite_Car_3_1.color = Color.white;
			sprite_Car_4_1.color = Color.white;
			if(car_TotalUnlocked[4] == 1)
			{
				sprite_Car_5_1.color = Color.green;
			}
			else
			{
				sprite_Car_5_1.color = Color.red;
			}
			break;
		}
		
		// Only the first touch is tracked, and vertical movement is ignored. A swipe counts when
		// the horizontal distance between Began and Ended exceeds 10% of the screen width. For
		// example, on a 1000 px wide screen, moving from x=700 to x=550 gives x=-150, past the 100
		// px threshold, so Clicked_LeftArrow runs.
		if(Input.touchCount>0)
	   {
			Touch touch = Input.GetTouch(0);
	   
			switch (touch.phase) 
		   {
				case TouchPhase.Began:
					touchStartPos = touch.position;
					break;
			  
					
				case TouchPhase.Ended:
					touchEndPos = touch.position;
					float x = touchEndPos.x - touchStartPos.x;
					
					// A leftward swipe (negative x) calls Clicked_LeftArrow, which moves to a
					// higher car number; a rightward swipe calls Clicked_RightArrow, which moves
					// to a lower one.
					if (x < 0 && Mathf.Abs(x)> Screen.width*0.1f)
					{
						Clicked_LeftArrow();
					}
					else if (x > 0 && Mathf.Abs(x)> Screen.width*0.1f)
					{
						Clicked_RightArrow();
					}
			  
					break;
			}
		}
		
		
	}
	
	/// <summary>
	/// Invoked by name from Update, so the method name must match that string.
	/// </summary>
	void LaunchMenu()
	{
		Application.LoadLevel("Scene_MainMenu");
	}
	
	/// <summary>
	/// Refreshes all five options panels; repair is the only one that pushes no value into
	/// Controller_StaticValues.
	/// </summary>
	void SetInitials() 
	{
		SetInitial_Speed();
		SetInitial_Texture();
		SetInitial_Steer();
		SetInitial_Repair();
		SetInitial_Tyre();
	}
	
	
	/// <summary>
	/// For each speed option i, hides the IsLocked marker if the option is unlocked; this method
	/// only hides it and never shows it. It toggles IsSelected so only the selected option is
	/// marked and sets the top-speed meter to 0.25*(i+1), e.g. option 2 fills 0.75. Child names run
	/// Button_Option_1 to Button_Option_4, one above the 0-based index.
	/// </summary>
	void SetInitial_Speed()
	{
		Transform trans = GameObject.Find("UI Root/Options_TopSpeed").transform;
		
		for (int i = 0; i < speed_TotalUnlocked.Length; i++) 
		{
			if(speed_TotalUnlocked[i] == 1)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsLocked").gameObject,false);
			}
			
			
			if(speed_CurrentSelected == i)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,true);
				GameObject.Find("UI Root/Background/Button_HandleTopSpeed/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
			}
			else
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,false);
			}
			
		}
		
		// Maps the selected index to the top speed written to Controller_StaticValues: 0→80,
		// 1→100, 2→120, 3→150. Any other index leaves the current value unchanged.
		switch(speed_CurrentSelected) 
		{
			case 0:
				Controller_StaticValues.carSpeed_Top = 80f;
				break;
			 case 1:
				Controller_StaticValues.carSpeed_Top = 100f;
				break;
			 case 2:
				Controller_StaticValues.carSpeed_Top = 120f;
				break;
			case 3:
				Controller_StaticValues.carSpeed_Top = 150f;
				break;
		}
		
	}
	
	
	
	/// <summary>
	/// Same pattern as the speed panel, but the selected index also becomes
	/// Controller_StaticValues.carTexture and names a resource path, e.g. index 2 loads
	/// Texture/car_3.
	/// </summary>
	void SetInitial_Texture()
	{
		Transform trans = GameObject.Find("UI Root/Options_Textures").transform;
		
		for (int i = 0; i < texture_TotalUnlocked.Length; i++) 
		{
			if(texture_TotalUnlocked[i] == 1)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsLocked").gameObject,false);
			}
			
			
			if(texture_CurrentSelected == i)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,true);
				Controller_StaticValues.carTexture = i;

				GameObject.Find("UI Root/Background/Button_HandleTexture/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
				
				Resources.Load("Texture/car_"+(Controller_StaticValues.carTexture+1));
			}
			else
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,false);
			}	
		}
	}


	
	/// <summary>
	/// Same marker and meter pattern for steering; the debug log prints the 1-based number of each
	/// unselected option.
	/// </summary>
	void SetInitial_Steer()
	{
		Transform trans = GameObject.Find("UI Root/Options_Steer").transform;
		
		for (int i = 0; i < steer_TotalUnlocked.Length; i++) 
		{
			if(steer_TotalUnlocked[i] == 1)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsLocked").gameObject,false);
			}
			
			
			if(steer_CurrentSelected == i)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,true);
				GameObject.Find("UI Root/Background/Button_HandleSteer/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
			}
			else
			{
				Debug.Log("i+1 "+(i+1));
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,false);
			}	
		}
		
		// Steering limits per selected index: max rises from 20 to 23 and min from 14 to 17 in
		// steps of one. The Clicked_Steer handlers call this method after writing their own
		// limits, so these table values are what remain in Controller_StaticValues.
		switch(steer_CurrentSelected)
		{
			case 0:
				Controller_StaticValues.carSTEER_Max = 20f;
				Controller_StaticValues.carSTEER_Min = 14f;
				break;
			 case 1:
				Controller_StaticValues.carSTEER_Max = 21f;
				Controller_StaticValues.carSTEER_Min = 15f;
			break;
			 case 2:
				Controller_StaticValues.carSTEER_Max = 22f;
				Controller_StaticValues.carSTEER_Min = 16f;
			break;
			case 3:
				Controller_StaticValues.carSTEER_Max = 23f;
				Controller_StaticValues.carSTEER_Min = 17f;
			break;
		}
	}
	
	/// <summary>
	/// Updates only the repair panel's markers and meter.
	/// </summary>
	void SetInitial_Repair()
	{
		Transform trans = GameObject.Find("UI Root/Options_Repair").transform;
		
		for (int i = 0; i < repair_TotalUnlocked.Length; i++) 
		{
			if(repair_TotalUnlocked[i] == 1)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsLocked").gameObject,false);
			}
			
			
			if(repair_CurrentSelected == i)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,true);
				GameObject.Find("UI Root/Background/Button_HandleRepair/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
			}
			else
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,false);
			}	
		}
	}
	
	/// <summary>
	/// Like the texture panel: the selected index is stored as Controller_StaticValues.tyreTexture
	/// before Texture/tyre_(i+1) is loaded, so index 0 loads Texture/tyre_1.
	/// </summary>
	void SetInitial_Tyre()
	{
		Transform trans = GameObject.Find("UI Root/Options_Tyre").transform;
		
		for (int i = 0; i < tyre_TotalUnlocked.Length; i++) 
		{
			if(tyre_TotalUnlocked[i] == 1)
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsLocked").gameObject,false);
			}
			
			
			if(tyre_CurrentSelected == i)
			{
				Controller_StaticValues.tyreTexture = i;
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,true);
				GameObject.Find("UI Root/Background/Button_HandleTyre/CurrentValue/Meter").transform.GetComponent<UISprite>().fillAmount = 0.25f*(i+1);
				Resources.Load("Texture/tyre_"+(Controller_StaticValues.tyreTexture+1));
			}
			else
			{
				NGUITools.SetActive(trans.FindChild("Button_Option_"+ (i+1)).transform.Find("IsSelected").gameObject,false);
			}	
		}
	}
	
	
	/// <summary>
	/// Opens the buy prompt and stores the price for Clicked_Buy to check. It fills the cost and
	/// current-money labels under Prompt_Buy; the money shown is the shared static value, not
	/// inAccount.
	/// </summary>
	void SetBuyPrompt(int cost)
	{
		NGUITools.SetActive(Prompt_Buy,true);
		
		currentCost = cost;
		Prompt_Buy.transform.FindChild("itemCost/Label").transform.GetComponent<UILabel>().text = currentCost.ToString();
		Prompt_Buy.transform.FindChild("inAccount/Label").transform.GetComponent<UILabel>().text = Controller_StaticValues.currentMoney.ToString();
	}
	
	
	/// <summary>
	/// Dispatches on currentScene to turn off the colliders of the open screen's buttons; Activate
	/// below turns them back on the same way.
	/// </summary>
	void Deactivate()
	{
		switch(currentScene)
		{
			case TOP_SPEED_OPTIONS:
			   Deactivate_TopSpeed();
			break;
			case MAIN_SCREEN:
				Deactivate_MainScreen();
			break;
			case TEXTURE_OPTIONS:
				Deactivate_Texture();
			break;
			case STEER_OPTIONS:
				Deactivate_Steer();
			break;
			case REPAIR_OPTIONS:
				Deactivate_Repair();
			break;
			case TYRE_OPTIONS:
				Deactivate_Tyre();
			break;
		}
	}
	
	/// <summary>
	/// Called by the Clicked_Ok handlers after they set MAIN_SCREEN, so in that path it re-enables
	/// the main screen buttons.
	/// </summary>
	void Activate()
	{
		switch(currentScene)
		{
			case TOP_SPEED_OPTIONS:
			   Activate_TopSpeed();
			break;
			case MAIN_SCREEN:
			    Activate_MainScreen();
			break;
			case TEXTURE_OPTIONS:
				Activate_Texture();
			break;
			case STEER_OPTIONS:
				Activate_Steer();
			break;
			case REPAIR_OPTIONS:
				Activate_Repair();
			break;
			case TYRE_OPTIONS:
				Activate_Tyre();
			break;
		}
	}
	
	/// <summary>
	/// Called from Clicked_Buy with the 0-based option index. Buying option 0 resets
	/// Controller_StaticValues.totalCarValue to 1, and options 1 to 3 add one to it. The unlock
	/// flag is saved at once, then the panel is refreshed and the prompt hidden.
	/// </summary>
	void BuySpeed(int item)
	{
		switch(item)
		{
			case 0:
				Controller_StaticValues.totalCarValue = 1;
				speed_TotalUnlocked[0] = 1;
				SetPrefab_Speed();
			break;
			case 1:
				Controller_StaticValues.totalCarValue++;
				speed_TotalUnlocked[1] = 1;
				SetPrefab_Speed();
			break;
			case 2:
				speed_TotalUnlocked[2] = 1;
				Controller_StaticValues.totalCarValue++;
				SetPrefab_Speed();
			break;
			case 3:
				speed_TotalUnlocked[3] = 1;
				Controller_StaticValues.totalCarValue++;
				SetPrefab_Speed();
			break;
		}
		
		SetInitial_Speed();
		HideBuyPrompt();
	}
	
	/// <summary>
	/// Sets the unlock flag for option 0 to 3 and saves the texture array. An index outside 0 to 3
	/// only refreshes the panel and hides the prompt.
	/// </summary>
	void BuyTexture(int item)
	{
		switch(item)
		{
			case 0:
				texture_TotalUnlocked[0] = 1;
				SetPrefab_Texture();
			break;
			case 1:
				texture_TotalUnlocked[1] = 1;
				SetPrefab_Texture();
			break;
			case 2:
				texture_TotalUnlocked[2] = 1;
				SetPrefab_Texture();
			break;
			case 3:
				texture_TotalUnlocked[3] = 1;
				SetPrefab_Texture();
			break;
		}
		
		SetInitial_Texture();
		HideBuyPrompt();
	}
	
	/// <summary>
	/// Same sequence as BuyTexture, applied to the steering array and panel.
	/// </summary>
	void BuySteer(int item)
	{
		switch(item)
		{
			case 0:
				steer_TotalUnlocked[0] = 1;
				SetPrefab_Steer();
			break;
			case 1:
				steer_TotalUnlocked[1] = 1;
				SetPrefab_Steer();
			break;
			case 2:
				steer_TotalUnlocked[2] = 1;
				SetPrefab_Steer();
			break;
			case 3:
				steer_TotalUnlocked[3] = 1;
				SetPrefab_Steer();
			break;
		}
		
		SetInitial_Steer();
		HideBuyPrompt();
	}
	
	/// <summary>
	/// Same sequence for the repair array and panel.
	/// </summary>
	void BuyRepair(int item)
	{
		switch(item)
		{
			case 0:
				repair_TotalUnlocked[0] = 1;
				SetPrefab_Repair();
			break;
			case 1:
				repair_TotalUnlocked[1] = 1;
				SetPrefab_Repair();
			break;
			case 2:
				repair_TotalUnlocked[2] = 1;
				SetPrefab_Repair();
			break;
			case 3:
				repair_TotalUnlocked[3] = 1;
				SetPrefab_Repair();
			break;
		}
		
		SetInitial_Repair();
		HideBuyPrompt();
	}
	
		/// <summary>
		/// Same sequence for the tyre array and panel.
		/// </summary>
		void BuyTyre(int item)
	{
		switch(item)
		{
			case 0:
				tyre_TotalUnlocked[0] = 1;
				SetPrefab_Tyre();
			break;
			case 1:
				tyre_TotalUnlocked[1] = 1;
				SetPrefab_Tyre();
			break;
			case 2:
				tyre_TotalUnlocked[2] = 1;
				SetPrefab_Tyre();
			break;
			case 3:
				tyre_TotalUnlocked[3] = 1;
				SetPrefab_Tyre();
			break;
		}
		
		SetInitial_Tyre();
		HideBuyPrompt();
	}
	
	/// <summary>
	/// Only hides Prompt_Buy; itemToBuy and currentCost keep their values.
	/// </summary>
	void HideBuyPrompt()
	{
		NGUITools.SetActive(Prompt_Buy,false);
	}
	

	//Button Clicks
	public void Clicked_GetSpeedOptions()
	{
		// To open a panel, it is refreshed first, then MakeGo slides out whatever panel
		// currentScene still names. The new panel slides in, and only then is currentScene
		// updated. Setting currentScene before MakeGo would make MakeGo slide out the panel just
		// opened. A click for the panel already open does nothing.
		if(currentScene!=TOP_SPEED_OPTIONS)
		{
			SetInitial_Speed();
			MakeGo();
			Options_TopSpeed.animation.Play("Options_In");
			currentScene = TOP_SPEED_OPTIONS;
		}
	}
	
	/// <summary>
	/// Same ordering as the speed panel, for the texture panel.
	/// </summary>
	public void Clicked_GetTextureOptions()
	{
		if(currentScene!=TEXTURE_OPTIONS)
		{
			SetInitial_Texture();
			MakeGo();
			Options_Textures.animation.Play("Options_In");
			currentScene=TEXTURE_OPTIONS;
		}
	}
	
	/// <summary>
	/// Same ordering for the steering panel.
	/// </summary>
	public void Clicked_GetSteerOptions()
	{
		if(currentScene!=STEER_OPTIONS)
		{
			SetInitial_Steer();
			MakeGo();
			Options_Steer.animation.Play("Options_In");
			currentScene=STEER_OPTIONS;
		}
	}
	
	/// <summary>
	/// Same ordering for the repair panel.
	/// </summary>
	public void Clicked_GetRepairOptions()
	{
		if(currentScene!=REPAIR_OPTIONS)
		{
			SetInitial_Repair();
			MakeGo();
			Options_Repair.animation.Play("Options_In");
			currentScene=REPAIR_OPTIONS;
		}
	}
	
	/// <summary>
	/// Same ordering for the tyre panel.
	/// </summary>
	public void Clicked_GetTyreOptions()
	{
		if(currentScene!=TYRE_OPTIONS)
		{
			SetInitial_Tyre();
			MakeGo();
			Options_Tyre.animation.Play("Options_In");
			currentScene=TYRE_OPTIONS;
		}
	}
	

	//Speed Selection
	public void Clicked_Speed_0()
	{
		// Option 0 has no purchase path. If its flag is 1, it becomes the selection, is saved and
		// is applied at 80; the panel is refreshed either way.
		if(speed_TotalUnlocked[0]==1)
		{
			speed_CurrentSelected = 0;
			SetPrefab_CurrentSelectedSpeed();
			Controller_StaticValues.carSpeed_Top = 80f;
		}
		
		SetInitial_Speed();
	}
	/// <summary>
	/// An unlocked option saves its index, sets its top speed and refreshes the panel. A locked one
	/// (flag 0) records CAT_SPEED_ITEM_1 and opens the prompt at 3000; any other flag value does
	/// neither.
	/// </summary>
	public void Clicked_Speed_1()
	{
		if(speed_TotalUnlocked[1]==1)
		{
			speed_CurrentSelected = 1;
			SetPrefab_CurrentSelectedSpeed();
			Controller_StaticValues.carSpeed_Top = 100f;
			SetInitial_Speed();
		}
		else if(speed_TotalUnlocked[1]==0)
		{
			 itemToBuy = CAT_SPEED_ITEM_1;
			 currentScene = TOP_SPEED_OPTIONS;
			 SetBuyPrompt(3000);
		}
	}
	/// <summary>
	/// Same as option 1, but any flag other than 1 opens the prompt, here at 8000.
	/// </summary>
	public void Clicked_Speed_2()
	{
		if(speed_TotalUnlocked[2]==1)
		{
			speed_CurrentSelected = 2;
			SetPrefab_CurrentSelectedSpeed();
			Controller_StaticValues.carSpeed_Top = 120f;
			SetInitial_Speed();
		}
		else
		{
			 itemToBuy = CAT_SPEED_ITEM_2;
			 currentScene = TOP_SPEED_OPTIONS;
			 SetBuyPrompt(8000);
		}
	}
	/// <summary>
	/// The top speed option costs 16000 when locked.
	/// </summary>
	public void Clicked_Speed_3()
	{
		if(speed_TotalUnlocked[3]==1)
		{
			speed_CurrentSelected = 3;
			SetPrefab_CurrentSelectedSpeed();
			Controller_StaticValues.carSpeed_Top = 150f;
			SetInitial_Speed();
		}
		else
		{
			 itemToBuy = CAT_SPEED_ITEM_3;
			 currentScene = TOP_SPEED_OPTIONS;
			 SetBuyPrompt(16000);
		}
	}
	
	//Texture Selection
	public void Clicked_Texture_0()
	{
		// The free texture; selecting it only saves the index, and SetInitial_Texture turns that
		// into carTexture.
		if(texture_TotalUnlocked[0]==1)
		{
			texture_CurrentSelected=0;
			SetPrefab_CurrentSelectedTexture();
		}
		
		SetInitial_Texture();
	
	}
	/// <summary>
	/// Locked textures cost 1000, 6000 and 10000 for options 1 to 3. As with option 0, the applied
	/// texture comes from SetInitial_Texture.
	/// </summary>
	public void Clicked_Texture_1()
	{
		if(texture_TotalUnlocked[1]==1)
		{
			texture_CurrentSelected=1;
			SetPrefab_CurrentSelectedTexture();
			SetInitial_Texture();
		}
		else if(texture_TotalUnlocked[1]==0)
		{
			 itemToBuy = CAT_TEXTURE_ITEM_1;
			 currentScene = TEXTURE_OPTIONS;
			 SetBuyPrompt(1000);
		}
	}
	public void Clicked_Texture_2()
	{
		if(texture_TotalUnlocked[2]==1)
		{
			texture_CurrentSelected=2;
			SetPrefab_CurrentSelectedTexture();
			SetInitial_Texture();
		}	
		else
		{
			 itemToBuy = CAT_TEXTURE_ITEM_2;
			 currentScene = TEXTURE_OPTIONS;
			 SetBuyPrompt(6000);
		}
	}
	public void Clicked_Texture_3()
	{
		if(texture_TotalUnlocked[3]==1)
		{
			texture_CurrentSelected=3;
			SetPrefab_CurrentSelectedTexture();
			SetInitial_Texture();
		}	
		else
		{
			 itemToBuy = CAT_TEXTURE_ITEM_3;
			 currentScene = TEXTURE_OPTIONS;
			 SetBuyPrompt(10000);
		}
	}
	
	//Steer Selection
	public void Clicked_Steer_0()
	{
		// The 30/11 limits written here are replaced on the next call by SetInitial_Steer's table
		// (20/14 for index 0). The same holds for the 40/12, 50/13 and 60/15 pairs in the other
		// steering handlers.
		if(steer_TotalUnlocked[0]==1)
		{
			steer_CurrentSelected = 0;
			SetPrefab_CurrentSelectedSteer();
			Controller_StaticValues.carSTEER_Max = 30;
			Controller_StaticValues.carSTEER_Min = 11;
		}
			SetInitial_Steer();
	}
	/// <summary>
	/// Locked steering options cost 2000, 6000 and 15000 for options 1 to 3.
	/// </summary>
	public void Clicked_Steer_1()
	{
		if(steer_TotalUnlocked[1]==1)
		{
			steer_CurrentSelected = 1;
			SetPrefab_CurrentSelectedSteer();
			Controller_StaticValues.carSTEER_Max = 40;
			Controller_StaticValues.carSTEER_Min = 12;
			SetInitial_Steer();
		}
		else if(steer_TotalUnlocked[1]==0)
		{
			 itemToBuy = CAT_STEER_ITEM_1;
			 currentScene = STEER_OPTIONS;
			 SetBuyPrompt(2000);
		}
	}
	public void Clicked_Steer_2()
	{
		if(steer_TotalUnlocked[2]==1)
		{
			steer_CurrentSelected = 2;
			SetPrefab_CurrentSelectedSteer();
			Controller_StaticValues.carSTEER_Max = 50;
			Controller_StaticValues.carSTEER_Min = 13;
			SetInitial_Steer();
		}	
		else
		{
			 itemToBuy = CAT_STEER_ITEM_2;
			 currentScene = STEER_OPTIONS;
			 SetBuyPrompt(6000);
		}
	}
	public void Clicked_Steer_3()
	{
		if(steer_TotalUnlocked[3]==1)
		{
			steer_CurrentSelected = 3;
			SetPrefab_CurrentSelectedSteer();
			Controller_StaticValues.carSTEER_Max = 60;
			Controller_StaticValues.carSTEER_Min = 15;
			SetInitial_Steer();
		}	
		else
		{
			 itemToBuy = CAT_STEER_ITEM_3;
			 currentScene = STEER_OPTIONS;
			 SetBuyPrompt(15000);
		}
	}
	
	//Repair Selection
	public void Clicked_Repair_0()
	{
		// The free repair option; only the saved index and the panel markers change.
		if(repair_TotalUnlocked[0]==1)
		{
			repair_CurrentSelected = 0;
			SetPrefab_CurrentSelectedRepair();
		}
		
		SetInitial_Repair();
	}
	/// <summary>
	/// Each locked repair option costs 200.
	/// </summary>
	public void Clicked_Repair_1()
	{
		if(repair_TotalUnlocked[1]==1)
		{
			repair_CurrentSelected = 1;
			SetPrefab_CurrentSelectedRepair();
			SetInitial_Repair();
		}
		else if(repair_TotalUnlocked[1]==0)
		{
			 itemToBuy = CAT_REPAIR_ITEM_1;
			 currentScene = REPAIR_OPTIONS;
			 SetBuyPrompt(200);
		}
	}
	public void Clicked_Repair_2()
	{
		if(repair_TotalUnlocked[2]==1)
		{
			repair_CurrentSelected = 2;
			SetPrefab_CurrentSelectedRepair();
			SetInitial_Repair();
		}	
		else
		{
			 itemToBuy = CAT_REPAIR_ITEM_2;
			 currentScene = REPAIR_OPTIONS;
			 SetBuyPrompt(200);
		}
	}
	public void Clicked_Repair_3()
	{
		if(repair_TotalUnlocked[3]==1)
		{
			repair_CurrentSelected = 3;
			SetPrefab_CurrentSelectedRepair();
			SetInitial_Repair();
		}	
		else
		{
			 itemToBuy = CAT_REPAIR_ITEM_3;
			 currentScene = REPAIR_OPTIONS;
			 SetBuyPrompt(200);
		}
	}
	
	//Tyre Selection
	public void Clicked_Tyre_0()
	{
		// The free tyre option; the applied tyreTexture comes from SetInitial_Tyre.
		if(tyre_TotalUnlocked[0]==1)
		{
			tyre_CurrentSelected = 0;
			SetPrefab_CurrentSelectedTyre();
		
		}
		
		SetInitial_Tyre();
	}
	/// <summary>
	/// Locked tyre options cost 1000, 3000 and 5000 for options 1 to 3.
	/// </summary>
	public void Clicked_Tyre_1()
	{
		if(tyre_TotalUnlocked[1]==1)
		{
			tyre_CurrentSelected = 1;
			SetPrefab_CurrentSelectedTyre();
		
			SetInitial_Tyre();
		}
		else if(tyre_TotalUnlocked[1]==0)
		{
			 itemToBuy = CAT_TYRE_ITEM_1;
			 currentScene = TYRE_OPTIONS;
			 SetBuyPrompt(1000);
		}
	}
	public void Clicked_Tyre_2()
	{
		if(tyre_TotalUnlocked[2]==1)
		{
			tyre_CurrentSelected = 2;
			SetPrefab_CurrentSelectedTyre();
		
			SetInitial_Tyre();
		}	
		else
		{
			 itemToBuy = CAT_TYRE_ITEM_2;
			 currentScene = TYRE_OPTIONS;
			 SetBuyPrompt(3000);
		}
	}
	public void Clicked_Tyre_3()
	{
		if(tyre_TotalUnlocked[3]==1)
		{
			tyre_CurrentSelected = 3;
			SetPrefab_CurrentSelectedTyre();
		
			SetInitial_Tyre();
		}	
		else
		{
			itemToBuy = CAT_TYRE_ITEM_3;
			currentScene = TYRE_OPTIONS;
			SetBuyPrompt(5000);
		}
	}
	
	
	/// <summary>
	/// Hides the lock marker and buy button. It also turns off the arrows, start button and car
	/// thumbnails so the carousel cannot be driven by them while the prompt is open. The item ID is
	/// derived from the car on show, e.g. car 4 gives 21+4-1 = 24, which is CAT_CAR_ITEM_4.
	/// </summary>
	public void Clicked_BuyCar()
	{
		NGUITools.SetActive(isCarLocked,false);
		NGUITools.SetActive(buy,false);
		DisableArrows();
		itemToBuy = (byte)(CAT_CAR_ITEM_1 + currentCar_Showing - 1);
		
		// Prices by car are 2500, 5000, 10000 and 50000 for cars 2 to 5. Car 1 opens no prompt.
		switch(currentCar_Showing)
		{
		case 1:
			break;
		case 2:
			SetBuyPrompt(2500);
			break;
		case 3:
			SetBuyPrompt(5000);
			break;
		case 4:
			SetBuyPrompt(10000);
			break;
		case 5:
			SetBuyPrompt(50000);
			break;
		}
	}
	

	
	public void Clicked_Exit()
	{
		// Passes the car on show to the game scene through
		// Controller_StaticValues.currentCarToLoad. Scene_Game then loads after 0.5 s via Invoke,
		// whose string must match LaunchGameScene.
		Controller_StaticValues.currentCarToLoad = currentCar_Showing;
		Debug.Log("Controller_StaticValues.currentCarToLoad "+Controller_StaticValues.currentCarToLoad);
		
		MakeGo();
		
		Invoke("LaunchGameScene",0.5f);
	}
	
	void LaunchGameScene()
	{
		Application.LoadLevel("Scene_Game");
	}
	
	
	/// <summary>
	/// Closing a panel: currentScene goes back to MAIN_SCREEN first, so Activate re-enables the
	/// main screen buttons, then the panel slides out.
	/// </summary>
	public void Clicked_Ok_TopSpeed()
	{
		currentScene=MAIN_SCREEN;
		Activate();
		Options_TopSpeed.animation.Play("Options_Out");
	}
	
	/// <summary>
	/// Same as the top speed OK handler, for textures.
	/// </summary>
	public void Clicked_Ok_Texture()
	{
		currentScene=MAIN_SCREEN;
		Activate();
		Options_Textures.animation.Play("Options_Out");
	}
	
	/// <summary>
	/// Same for steering.
	/// </summary>
	public void Clicked_Ok_Steer()
	{
		currentScene=MAIN_SCREEN;
		Activate();
		Options_Steer.animation.Play("Options_Out");
	}
	
	/// <summary>
	/// Same for repair.
	/// </summary>
	public void Clicked_Ok_Repair()
	{
		currentScene=MAIN_SCREEN;
		Activate();
		Options_Repair.animation.Play("Options_Out");
	}
	
	/// <summary>
	/// Same for tyres.
	/// </summary>
	public void Clicked_Ok_Tyre()
	{
		currentScene=MAIN_SCREEN;
		Activate();
		Options_Tyre.animation.Play("Options_Out");
	}
	
	public void Clicked_Buy()
	{
		// Compares the price set by SetBuyPrompt with the shared money balance; equal amounts are
		// enough.
		if(Controller_StaticValues.currentMoney>=currentCost)
		{
	
			Controller_StaticValues.currentMoney=Controller_StaticValues.currentMoney-currentCost;
			// IDs are tested against each block's upper bound in ascending order, and the block's
			// _0 ID is subtracted to get the option index. For example, itemToBuy 7 fails <= 4,
			// passes <= 8 and calls BuyTexture(2). Anything above 20 is a car: 23 - 21 + 1 = 3
			// unlocks car_TotalUnlocked[2].
			if(itemToBuy <= CAT_SPEED_ITEM_3) BuySpeed(itemToBuy - CAT_SPEED_ITEM_0);
			else if(itemToBuy <= CAT_TEXTURE_ITEM_3) BuyTexture(itemToBuy - CAT_TEXTURE_ITEM_0);
			else if(itemToBuy <= CAT_STEER_ITEM_3) BuySteer(itemToBuy - CAT_STEER_ITEM_0);
			else if(itemToBuy <= CAT_REPAIR_ITEM_3) BuyRepair(itemToBuy - CAT_REPAIR_ITEM_0);
			else if(itemToBuy <= CAT_TYRE_ITEM_3) BuyTyre(itemToBuy - CAT_TYRE_ITEM_0);
			else
			switch(itemToBuy - CAT_CAR_ITEM_1 + 1)
			{
			case 1:
				car_TotalUnlocked[0] = 1;
				break;
			case 2:
				car_TotalUnlocked[1] = 1;
				break;
			case 3:
				car_TotalUnlocked[2] = 1;
				break;
			case 4:
				car_TotalUnlocked[3] = 1;
				break;
			case 5:
				car_TotalUnlocked[4] = 1;
				break;
			}
			// These four steps run after every successful purchase, not only for cars. The car
			// array is saved, ShowCar refreshes the lock marker, buy and start buttons, and the
			// arrows come back. EnableArrows does not show the start button, so ShowCar runs first
			// to set it.
			SetPrefab_Car();
			ShowCar();
			HideBuyPrompt();
			EnableArrows();
		}
		else
		{
			// With too little money, the prompt stays open and only the noMoney animation plays.
			noMoney.animation.Play();
		}
		// Runs after success and failure alike. It finds the Controller_StaticValues object by
		// name, which must exist in the scene, and has it save its own values.
		GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
	}
	
	public void Clicked_MoreCoins()
	{
		// Loads the store scene directly, without the 0.5 s delay or panel animation used for the
		// other scene changes.
		Application.LoadLevel("StoreScene");
	}
	
	public void Clicked_Cancel()
	{
		// ShowCar runs before EnableArrows, so the lock marker, buy and start buttons hidden by
		// Clicked_BuyCar are restored for the car on show.
		HideBuyPrompt();
		ShowCar();
		EnableArrows();
	}
	
	public void Clicked_FullBuy()
	{
	}
	
	void Deactivate_MainScreen()
	{
	    // Only the colliders are turned off, not the objects, so the main screen buttons stay
	    // visible but stop receiving clicks.
	    GameObject.Find("UI Root/Background/Button_Exit").transform.collider.enabled = false;	
		GameObject.Find("UI Root/Background/Button_HandleRepair").transform.collider.enabled = false;	
		GameObject.Find("UI Root/Background/Button_HandleSteer").transform.collider.enabled = false;	
		GameObject.Find("UI Root/Background/Button_HandleTexture").transform.collider.enabled = false;	
		GameObject.Find("UI Root/Background/Button_HandleTopSpeed").transform.collider.enabled = false;	
		GameObject.Find("UI Root/Background/Button_HandleTyre").transform.collider.enabled = false;	
	}
	
	void Activate_MainScreen()
	{
	    // Reverses Deactivate_MainScreen for the same six buttons.
	    GameObject.Find("UI Root/Background/Button_Exit").transform.collider.enabled = true;	
		GameObject.Find("UI Root/Background/Button_HandleRepair").transform.collider.enabled = true;	
		GameObject.Find("UI Root/Background/Button_HandleSteer").transform.collider.enabled = true;	
		GameObject.Find("UI Root/Background/Button_HandleTexture").transform.collider.enabled = true;	
		GameObject.Find("UI Root/Background/Button_HandleTopSpeed").transform.collider.enabled = true;	
		GameObject.Find("UI Root/Background/Button_HandleTyre").transform.collider.enabled = true;	
	}
	
	void Deactivate_TopSpeed()
	{
		Transform trans = GameObject.Find("UI Root/Options_TopSpeed").transform;
		
		// i runs from 1 to 4 to match the child names Button_Option_1 to Button_Option_4.
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = false;	
		}
		
	}
	
	void Activate_TopSpeed()
	{
	    Transform trans = GameObject.Find("UI Root/Options_TopSpeed").transform;
		
		// Same 1-to-4 range as the deactivation loop.
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = true;	
		}
		
	}
	
	
	void Deactivate_Texture()
	{
		Transform trans = GameObject.Find("UI Root/Options_Textures").transform;
		
		// Same collider toggling for the texture panel's four options.
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = false;	
		}
		
	}
	
	void Activate_Texture()
	{
		Transform trans = GameObject.Find("UI Root/Options_Textures").transform;
		
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = true;	
		}
		
	}
	
	
	void Deactivate_Steer()
	{
		Transform trans = GameObject.Find("UI Root/Options_Steer").transform;
		
		// Same collider toggling for the steering panel's four options.
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = false;	
		}
		
	}
	
	void Activate_Steer()
	{
		 Transform trans = GameObject.Find("UI Root/Options_Steer").transform;
		
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = true;	
		}
		
	}
	
	void Deactivate_Repair()
	{
		Transform trans = GameObject.Find("UI Root/Options_Repair").transform;
		
		// Same collider toggling for the repair panel's four options.
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = false;	
		}
		
	}
	
	void Activate_Repair()
	{
		 Transform trans = GameObject.Find("UI Root/Options_Repair").transform;
		
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = true;	
		}
		
	}
	
	void Deactivate_Tyre()
	{
		Transform trans = GameObject.Find("UI Root/Options_Tyre").transform;
		
		// Same collider toggling for the tyre panel's four options.
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = false;	
		}
		
	}
	
	void Activate_Tyre()
	{
		 Transform trans = GameObject.Find("UI Root/Options_Tyre").transform;
		
		for (int i = 1; i < 5; i++) 
		{
			trans.FindChild("Button_Option_"+ i).transform.collider.enabled = true;	
		}
		
	}
	
	
	void SetPrefab_Speed()
	{
		// Saves only the speed unlock array, right after BuySpeed changes a flag.
		PlayerPrefsX.SetIntArray("speed_TotalUnlocked",speed_TotalUnlocked);
	}
	
	void SetPrefab_Texture()
	{
		PlayerPrefsX.SetIntArray("texture_TotalUnlocked",texture_TotalUnlocked);
	}
	
	void SetPrefab_Steer()
	{
		PlayerPrefsX.SetIntArray("steer_TotalUnlocked",steer_TotalUnlocked);
	}
	void SetPrefab_Repair()
	{
		PlayerPrefsX.SetIntArray("repair_TotalUnlocked",repair_TotalUnlocked);
	}
	void SetPrefab_Tyre()
	{
		PlayerPrefsX.SetIntArray("tyre_TotalUnlocked",tyre_TotalUnlocked);
	}
	
	/// <summary>
	/// Saves the car unlock array; Clicked_Buy calls it after every successful purchase.
	/// </summary>
	void SetPrefab_Car()
	{
		PlayerPrefsX.SetIntArray("car_TotalUnlocked",car_TotalUnlocked);
	}
	
	
	void SetPrefab_CurrentSelectedSpeed()
	{
		// Saves only the selected speed index, under the same key GetPrefabs checks to decide
		// whether saved data exists.
		PlayerPrefs.SetInt("speed_CurrentSelected",speed_CurrentSelected);	
	}

	void SetPrefab_CurrentSelectedTexture()
	{
		PlayerPrefs.SetInt("texture_CurrentSelected",texture_CurrentSelected);
	}
	
	void SetPrefab_CurrentSelectedSteer()
	{
		PlayerPrefs.SetInt("steer_CurrentSelected",steer_CurrentSelected);
	}
	
	void SetPrefab_CurrentSelectedRepair()
	{
		PlayerPrefs.SetInt("repair_CurrentSelected",repair_CurrentSelected);
	}
	
	void SetPrefab_CurrentSelectedTyre()
	{
		PlayerPrefs.SetInt("tyre_CurrentSelected",tyre_CurrentSelected);
	}
	
	void SetPrefab_CurrentSelectedCar()
	{
		PlayerPrefs.SetInt("car_CurrentSelected",car_CurrentSelected);
	}
	
	void MakeGo()
	{
		// Plays Options_Out on the panel currentScene names without changing currentScene. On
		// MAIN_SCREEN or NONE nothing happens, so callers that switch panels must update
		// currentScene themselves afterwards.
		switch(currentScene)
		{
			case MAIN_SCREEN:
				break;
			case TOP_SPEED_OPTIONS:
			   Options_TopSpeed.animation.Play("Options_Out");
			break;
			case TEXTURE_OPTIONS:
				Options_Textures.animation.Play("Options_Out");
			break;
			case STEER_OPTIONS:
				Options_Steer.animation.Play("Options_Out");
			break;
			case REPAIR_OPTIONS:
				Options_Repair.animation.Play("Options_Out");
			break;
			case TYRE_OPTIONS:
				Options_Tyre.animation.Play("Options_Out");
			break;
		}
	}

	public void Clicked_Car_1()
	{
		// Sets only the car on show; ShowCar derives the neighbours from it.
		currentCar_Showing = 1;
		ShowCar();
	}
	
	public void Clicked_Car_2()
	{
		currentCar_Showing = 2;
		ShowCar();
	}
	
	public void Clicked_Car_3()
	{
		currentCar_Showing = 3;
		ShowCar();
	}
	
	public void Clicked_Car_4()
	{
		currentCar_Showing = 4;
		ShowCar();
	}
	
	public void Clicked_Car_5()
	{
		currentCar_Showing = 5;
		ShowCar();
	}
	
	public void Clicked_LeftArrow()
	{
		// Moves to the next car number, wrapping 5 to 1; e.g. from 5 the car on show becomes 1,
		// with prev 5 and next 2.
		currentCar_Showing++;
		
		if(currentCar_Showing>5)
		{
			currentCar_Showing = 1;
		}
		
		prevCar_Showing = currentCar_Showing -1;
		if(prevCar_Showing<1)
		{
			prevCar_Showing = 5;
		}
		
		nextCar_Showing = currentCar_Showing +1;
		if(nextCar_Showing>5)
		{
			nextCar_Showing = 1;
		}
		
		ShowCar();
	}
	
	public void Clicked_RightArrow()
 	{
 		// Moves back one car number, wrapping 1 to 5; e.g. from 1 it shows 5, with prev 4 and next
 		// 1.
 		currentCar_Showing--;
		if(currentCar_Showing<1)
		{
			currentCar_Showing = 5;
		}
		
		prevCar_Showing = currentCar_Showing -1;
		if(prevCar_Showing<1)
		{
			prevCar_Showing = 5;
		}
		
		nextCar_Showing = currentCar_Showing +1;
		if(nextCar_Showing>5)
		{
			nextCar_Showing = 1;
		}
		
		ShowCar();

	}
	
	public void ShowCar()
	{
		// Recomputes the neighbours and sets the lock marker, buy and start buttons for the car on
		// show. It then places and shows three of the five cars.
		prevCar_Showing = currentCar_Showing -1;
		if(prevCar_Showing<1)
		{
			prevCar_Showing = 5;
		}
		
		nextCar_Showing = currentCar_Showing +1;
		if(nextCar_Showing>5)
		{
			nextCar_Showing = 1;
		}
		
		// Hiding all five first leaves only the current car and its two neighbours active after
		// the placement switches below. For example, car 1 shows car 5 in the left slot and car 2
		// in the right slot, while cars 3 and 4 stay hidden.
		NGUITools.SetActive(car_1,false);
		NGUITools.SetActive(car_2,false);
		NGUITools.SetActive(car_3,false);
		NGUITools.SetActive(car_4,false);
		NGUITools.SetActive(car_5,false);
		
		// For a locked car, the lock marker and buy button are on and the start button is off; for
		// an unlocked car it is the reverse.
		switch(currentCar_Showing)
		{
			case 1:
			if(car_TotalUnlocked[0] == 1)
			{
				NGUITools.SetActive(isCarLocked,false);
				NGUITools.SetActive(buy,false);
				NGUITools.SetActive(gameStartButton,true);
			}
			else
			{
				NGUITools.SetActive(isCarLocked,true);
				NGUITools.SetActive(buy,true);
				NGUITools.SetActive(gameStartButton,false);
			}
			break; 
			
			case 2:
				if(car_TotalUnlocked[1] == 1)
				{
					NGUITools.SetActive(isCarLocked,false);
					NGUITools.SetActive(buy,false);
					NGUITools.SetActive(gameStartButton,true);
				}
				else
				{
					NGUITools.SetActive(isCarLocked,true);
					NGUITools.SetActive(buy,true);
					NGUITools.SetActive(gameStartButton,false);
				}
			break;
			
			case 3:
				if(car_TotalUnlocked[2] == 1)
				{
					NGUITools.SetActive(isCarLocked,false);
					NGUITools.SetActive(buy,false);
					NGUITools.SetActive(gameStartButton,true);
				}
				else
				{
					NGUITools.SetActive(isCarLocked,true);
					NGUITools.SetActive(buy,true);
					NGUITools.SetActive(gameStartButton,false);
				}
			break;
			
			case 4:
				if(car_TotalUnlocked[3] == 1)
				{
					NGUITools.SetActive(isCarLocked,false);
					NGUITools.SetActive(buy,false);
					NGUITools.SetActive(gameStartButton,true);
				}
				else
				{
					NGUITools.SetActive(isCarLocked,true);
					NGUITools.SetActive(buy,true);
					NGUITools.SetActive(gameStartButton,false);
				}
			break;
			
			case 5:
				if(car_TotalUnlocked[4] == 1)
				{
					NGUITools.SetActive(isCarLocked,false);
					NGUITools.SetActive(buy,false);
					NGUITools.SetActive(gameStartButton,true);
				}
				else
				{
					NGUITools.SetActive(isCarLocked,true);
					NGUITools.SetActive(buy,true);
					NGUITools.SetActive(gameStartButton,false);
				}
			break;
		}
		
		
		Debug.Log(currentCar_Showing+"  "+prevCar_Showing+"  "+nextCar_Showing);
		
		// Each switch both moves and activates its car, so the three switches together decide
		// which cars end up active.
		switch(currentCar_Showing)
		{
			case 1:
				car_1.transform.position = currentCarPos;
				NGUITools.SetActive(car_1,true);
			break;
			
			case 2:
				car_2.transform.position = currentCarPos;
				NGUITools.SetActive(car_2,true);
			break;
			
			case 3:
				car_3.transform.position = currentCarPos;
				NGUITools.SetActive(car_3,true);
			break;
			
			case 4:
				car_4.transform.position = currentCarPos;
				NGUITools.SetActive(car_4,true);
			break;
			
			case 5:
				car_5.transform.position = currentCarPos;
				NGUITools.SetActive(car_5,true);
			break;
		}
		
		switch(prevCar_Showing)
		{
			case 1:
				car_1.transform.position = prevCarPos;
				NGUITools.SetActive(car_1,true);
			break;
			
			case 2:
				car_2.transform.position = prevCarPos;
				NGUITools.SetActive(car_2,true);
			break;
			
			case 3:
				car_3.transform.position = prevCarPos;
				NGUITools.SetActive(car_3,true);
			break;
			
			case 4:
				car_4.transform.position = prevCarPos;
				NGUITools.SetActive(car_4,true);
			break;
			
			case 5:
				car_5.transform.position = prevCarPos;
				NGUITools.SetActive(car_5,true);
			break;
		}
		
		switch(nextCar_Showing)
		{
			case 1:	
				car_1.transform.position = nextCarPos;
				NGUITools.SetActive(car_1,true);
			break;
			
			case 2:
				car_2.transform.position = nextCarPos;
				NGUITools.SetActive(car_2,true);
			break;
			
			case 3:
				car_3.transform.position = nextCarPos;
				NGUITools.SetActive(car_3,true);
			break;
			
			case 4:
				car_4.transform.position = nextCarPos;
				NGUITools.SetActive(car_4,true);
			break;
			
			case 5:
				car_5.transform.position = nextCarPos;
				NGUITools.SetActive(car_5,true);
			break;
		}
		
	}
	
    public void DisableArrows()
	{
		// Hides the arrows and start button and turns off the colliders of the five car thumbnails
		// while a car purchase is pending. Swipes handled in Update are not affected by this.
		NGUITools.SetActive(leftArrow,false);
		NGUITools.SetActive(rightArrow,false);
		NGUITools.SetActive(gameStartButton,false);
		
		sprite_Car_1.transform.collider.enabled = false;
		sprite_Car_2.transform.collider.enabled = false;
		sprite_Car_3.transform.collider.enabled = false;
		sprite_Car_4.transform.collider.enabled = false;
		sprite_Car_5.transform.collider.enabled = false;
	}
	
	public void EnableArrows()
	{
		// Restores the arrows and thumbnail colliders but not the start button, which ShowCar sets
		// from the car's lock state.
		NGUITools.SetActive(leftArrow,true);
		NGUITools.SetActive(rightArrow,true);
		
		sprite_Car_1.transform.collider.enabled = true;
		sprite_Car_2.transform.collider.enabled = true;
		sprite_Car_3.transform.collider.enabled = true;
		sprite_Car_4.transform.collider.enabled = true;
		sprite_Car_5.transform.collider.enabled = true;

	}
}
