/*
 * Credits coin packs bought through Google Play billing. Start keeps the object alive, seeds the
 * saved coin total, starts the GoogleIAB plugin, then queries and consumes the six coin SKUs.
 * Every frame, Update checks PlayerPrefs for a ProductID key. CheckResponse passes its value to
 * SetPurchaseID, which matches it against Items and credits the amount at the same index in
 * ItemsPrice, so index 2 is both the 5000-coin SKU and the value 5000. A credit goes to both the
 * saved TotalCoinStatusValue and the static Controller_StaticValues.currentMoney.
 */
using UnityEngine;

public class StoreManagerScript : MonoBehaviour {
	
	public static bool isOnceUpdateValue = false;
	
	private string[] Items;
	private int[] ItemsPrice;
	private int TotalCoinStatusValue;
	private string PurchaseId="NA";
	

	void Start () {
		// Keeps this object through scene loads so Update keeps polling for purchases in later
		// scenes.
		DontDestroyOnLoad(this.gameObject);
		Items = new string[] {"com.veldeno.androidfun.crazytaxidriver1000coins","com.veldeno.androidfun.crazytaxidriver2000coins","com.veldeno.androidfun.crazytaxidriver5000coins","com.veldeno.androidfun.crazytaxidriver10000coins","com.veldeno.androidfun.crazytaxidriver20000coins","com.veldeno.androidfun.crazytaxidriver50000coins"}; 
		ItemsPrice = new int[] {1000,2000,5000,10000,20000,50000}; 
		
		// Seeds the total only when it is absent, so an existing balance survives startup.
		if(!PlayerPrefs.HasKey("TotalCoinStatusValue"))
			PlayerPrefs.SetInt("TotalCoinStatusValue",0);
		
		
	
		string key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		Prime31.GoogleIAB.init(key);
		
		// Same six IDs in the same order as Items; the consume calls below index this array
		// directly.
		var skus = new string[] {"com.veldeno.androidfun.crazytaxidriver1000coins","com.veldeno.androidfun.crazytaxidriver2000coins","com.veldeno.androidfun.crazytaxidriver5000coins","com.veldeno.androidfun.crazytaxidriver10000coins","com.veldeno.androidfun.crazytaxidriver20000coins","com.veldeno.androidfun.crazytaxidriver50000coins"};

		Prime31.GoogleIAB.queryInventory( skus );
		
		Prime31.GoogleIAB.consumeProduct( skus[0] );
		Prime31.GoogleIAB.consumeProduct( skus[1] );
		Prime31.GoogleIAB.consumeProduct( skus[2] );
		Prime31.GoogleIAB.consumeProduct( skus[3] );
		Prime31.GoogleIAB.consumeProduct( skus[4] );
		Prime31.GoogleIAB.consumeProduct( skus[5] );

	}
	
	void Update () {
		if(!CheckResponse())
		{
			CheckResponse();
		}
	}
	
	/// <summary>
	/// Returns true whenever the ProductID key exists, even if SetPurchaseID matched no SKU; in
	/// that case the key stays and the same ID is tried again on the next frame. The key is deleted
	/// only after a successful credit, so later frames cannot credit one purchase a second time.
	/// </summary>
	bool CheckResponse()
	{
		if(PlayerPrefs.HasKey("ProductID"))
		{
			PurchaseId=PlayerPrefs.GetString("ProductID");
			if(SetPurchaseID())
			{	
				PlayerPrefs.DeleteKey("ProductID");
				PurchaseId= "N.A.";
			}
			return true;
		}
		return false;	
	}
	
	/// <summary>
	/// Tests PurchaseId against each SKU in Items order and credits the first match. For a match at
	/// index i it stores ItemsPrice[i] under a size key such as "2K", adds that amount to
	/// Controller_StaticValues.currentMoney, refreshes the controller found by name through
	/// SetPrefabs_All, then saves stored total plus price. Example: a stored total of 3000 and the
	/// 2000-coin SKU give 5000, and currentMoney rises by 2000. Returns false and changes nothing
	/// when no SKU matches.
	/// </summary>
	bool SetPurchaseID()
	{
		// Reset to 0 so that, if the total key were missing, the write below would store just the
		// price.
		TotalCoinStatusValue =0;
		if(PurchaseId.Contains(Items[0]) || PurchaseId.Equals(Items[0]))
		{
			PlayerPrefs.SetInt("1K",ItemsPrice[0]);
			if(PlayerPrefs.HasKey("TotalCoinStatusValue"))
			{
				TotalCoinStatusValue = PlayerPrefs.GetInt("TotalCoinStatusValue");
				Controller_StaticValues.currentMoney += 1000;
				GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			}
				
			PlayerPrefs.SetInt("TotalCoinStatusValue",TotalCoinStatusValue + PlayerPrefs.GetInt("1K"));
			isOnceUpdateValue = true;
			return true;	
		}
		else if(PurchaseId.Contains(Items[1]) || PurchaseId.Equals(Items[1]))
		{
			PlayerPrefs.SetInt("2K",ItemsPrice[1]);
			if(PlayerPrefs.HasKey("TotalCoinStatusValue"))
			{	
				TotalCoinStatusValue = PlayerPrefs.GetInt("TotalCoinStatusValue");
				Controller_StaticValues.currentMoney += 2000;
				GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			}
			
			PlayerPrefs.SetInt("TotalCoinStatusValue",TotalCoinStatusValue + PlayerPrefs.GetInt("2K"));
			isOnceUpdateValue = true;
			return true;	
		}
		else if(PurchaseId.Contains(Items[2]) || PurchaseId.Equals(Items[2]))
		{
			PlayerPrefs.SetInt("5K",ItemsPrice[2]);
			if(PlayerPrefs.HasKey("TotalCoinStatusValue"))
			{
				TotalCoinStatusValue = PlayerPrefs.GetInt("TotalCoinStatusValue");
				Controller_StaticValues.currentMoney += 5000;
				GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			}
			
			PlayerPrefs.SetInt("TotalCoinStatusValue",TotalCoinStatusValue + PlayerPrefs.GetInt("5K"));
			isOnceUpdateValue = true;
			return true;	
		}
		else if(PurchaseId.Contains(Items[3]) || PurchaseId.Equals(Items[3]))
		{
			PlayerPrefs.SetInt("10K",ItemsPrice[3]);
			if(PlayerPrefs.HasKey("TotalCoinStatusValue"))
			{
				TotalCoinStatusValue = PlayerPrefs.GetInt("TotalCoinStatusValue");
				Controller_StaticValues.currentMoney += 10000;
				GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			}
			
			PlayerPrefs.SetInt("TotalCoinStatusValue",TotalCoinStatusValue + PlayerPrefs.GetInt("10K"));
			isOnceUpdateValue = true;
			return true;	
		}
		else if(PurchaseId.Contains(Items[4]) || PurchaseId.Equals(Items[4]))
		{
			PlayerPrefs.SetInt("20K",ItemsPrice[4]);
			if(PlayerPrefs.HasKey("TotalCoinStatusValue"))
			{
				TotalCoinStatusValue = PlayerPrefs.GetInt("TotalCoinStatusValue");
				Controller_StaticValues.currentMoney += 20000;
				GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			}
			
			PlayerPrefs.SetInt("TotalCoinStatusValue",TotalCoinStatusValue + PlayerPrefs.GetInt("20K"));
			isOnceUpdateValue = true;
			return true;	
		}
		else if(PurchaseId.Contains(Items[5]) || PurchaseId.Equals(Items[5]))
		{
			PlayerPrefs.SetInt("50K",ItemsPrice[5]);
			if(PlayerPrefs.HasKey("TotalCoinStatusValue"))
			{
				TotalCoinStatusValue = PlayerPrefs.GetInt("TotalCoinStatusValue");
				Controller_StaticValues.currentMoney += 50000;
				GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			}
			PlayerPrefs.SetInt("TotalCoinStatusValue",TotalCoinStatusValue + PlayerPrefs.GetInt("50K"));	
			isOnceUpdateValue = true;
			return true;	
		}
		else return false;
	}
	
	/// <summary>
	/// Deletes at most one size key per call: the first one present, checked in ascending order
	/// from "1K" to "50K". The pID argument is not read.
	/// </summary>
	private void DeleteID(string pID)
	{
		if(PlayerPrefs.HasKey("1K"))
		{	
			PlayerPrefs.DeleteKey("1K");
		}
		else if(PlayerPrefs.HasKey("2K"))
		{
			PlayerPrefs.DeleteKey("2K");
		}
		else if(PlayerPrefs.HasKey("5K"))
		{
			PlayerPrefs.DeleteKey("5K");
		}
		else if(PlayerPrefs.HasKey("10K"))
		{
			PlayerPrefs.DeleteKey("10K");
		}
		else if(PlayerPrefs.HasKey("20K"))
		{
			PlayerPrefs.DeleteKey("20K");
		}
		else if(PlayerPrefs.HasKey("50K"))
		{
			PlayerPrefs.DeleteKey("50K");
		}
		
	}

}
