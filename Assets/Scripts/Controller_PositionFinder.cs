/*
 * Runs the pick-up and destination legs of a trip across point groups 0 to 11, which are the
 * Points_0 to Points_11 objects. ChoosePickUp_Group rolls a category from 1 to 9 and steps that
 * many groups (8 for category 9) left or right of the last start group, wrapping around. It then
 * places the pick-up beacon and the lady model on a random child of that group.
 * ChooseDestination_Group later steps from the end group the same way, hides the model, moves the
 * destination beacon and sets the delivery time from the same category. The category, gap and
 * groups are shared through Controller_StaticValues, so the pick-up leg must run before the
 * destination leg.
 */
using UnityEngine;

public class Controller_PositionFinder : MonoBehaviour
{
	/// <summary>
	/// Both beacons are fetched by name in Start. GameObject.Find only returns active objects, so
	/// both must be active in the scene when Start runs; Start then hides them.
	/// </summary>
	GameObject destination;
	GameObject source;
	/// <summary>
	/// Yaw in degrees applied to the lady model. SetladyRotation sets it, it keeps its value
	/// between calls, and it starts at 0.
	/// </summary>
	float rot;
	
	public GameObject lady;
	public Texture tex_1;
	public Texture tex_2;

	/// <summary>
	/// While this is true, ChoosePickUp_Group forces group 1. Only ChooseDestination_Group clears
	/// it, after forcing group 0 once.
	/// </summary>
	private bool firstTime = true;
	/// <summary>
	/// Odd values select tex_2 and even values tex_1. Starting at 1, the first pick-up uses tex_2
	/// and the two textures then alternate.
	/// </summary>
	private int textureNumber = 1;
	
	// Use this for initialization
	void Start ()
	{
		destination = GameObject.Find("beacon_Destination");
		source = GameObject.Find("beacon_PickUp");
		
		NGUITools.SetActive(destination, false);
		NGUITools.SetActive(source, false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ChooseDestination_Group()
	{
		float mul = 0.0f;
		// The direction sets the sign of the group step: DIR_LEFT steps upward, anything else
		// steps downward.
		if(Controller_StaticValues.currentDirection == Controller_StaticValues.DIR_LEFT) {
			mul = 1.0f;
		}
		else {
			mul = -1.0f;
		}
		// The end group is offset by the gap and truncated to int. The result is passed on but not
		// written back to currentEndPoint_Group.
		int newGroup = (int)(Controller_StaticValues.currentEndPoint_Group + mul * Controller_StaticValues.currentGap);
		
		// Wraps a single overshoot back into Points_A..Points_L. With Points_A at 0 and Points_L
		// at 11, 10 + 3 = 13 gives carry 2 and group 1, and 2 - 5 = -3 gives 11 + 1 - 3 = 9.
		if(newGroup < Controller_StaticValues.Points_A || newGroup > Controller_StaticValues.Points_L) {
			if(newGroup < Controller_StaticValues.Points_A) {
				int carry = newGroup;
				newGroup = Controller_StaticValues.Points_L + 1 + carry;
			}
			else if(newGroup > Controller_StaticValues.Points_L) {
				int carry = newGroup - Controller_StaticValues.Points_L;
				newGroup = Controller_StaticValues.Points_A + carry - 1;
			}
		}
		
		// The first destination always goes to group 0, overriding the computed group.
		if(firstTime) {
			firstTime = false;
			newGroup = 0;
		}
		
		ChooseDestination_Point(newGroup);	
	}
	
	/// <summary>
	/// max is the number of children each group's Points_N object is expected to have, and
	/// Random.Range(0, max) picks an index from 0 to max-1; group 4 gives 0 to 6. A group outside 0
	/// to 11 leaves max at 0 and point at null, and reading its position then throws.
	/// </summary>
	private void ChooseDestination_Point(int dest_Group)
	{
		int max = 0;
		switch(dest_Group) {
			case 0:
				max = 3;
				break;
			case 1:
				max = 3;
				break;
			case 2:
				max = 5;
				break;
			case 3:
				max = 3;
				break;
			case 4:
				max = 7;
				break;
			case 5:
				max = 6;
				break;
			case 6:
				max = 5;
				break;
			case 7:
				max = 5;
				break;
			case 8:
				max = 4;
				break;
			case 9:
				max = 7;
				break;
			case 10:
				max = 7;
				break;
			case 11:
				max = 5;
				break;
		}
		
		int rand = Random.Range(0, max);
		// The chosen child index is published as the current end point.
		Controller_StaticValues.currentEndPoint = rand;
		
		Transform point = null;
		switch(dest_Group) {
			case 0:
				point = GameObject.Find("Points_0").transform.GetChild(rand);
				break;
			case 1:
				point = GameObject.Find("Points_1").transform.GetChild(rand);
				break;
			case 2:
				point = GameObject.Find("Points_2").transform.GetChild(rand);
				break;
			case 3:
				point = GameObject.Find("Points_3").transform.GetChild(rand);
				break;
			case 4:
				point = GameObject.Find("Points_4").transform.GetChild(rand);
				break;
			case 5:
				point = GameObject.Find("Points_5").transform.GetChild(rand);
				break;
			case 6:
				point = GameObject.Find("Points_6").transform.GetChild(rand);
				break;
			case 7:
				point = GameObject.Find("Points_7").transform.GetChild(rand);
				break;
			case 8:
				point = GameObject.Find("Points_8").transform.GetChild(rand);
				break;
			case 9:
				point = GameObject.Find("Points_9").transform.GetChild(rand);
				break;
			case 10:
				point = GameObject.Find("Points_10").transform.GetChild(rand);
				break;
			case 11:
				point = GameObject.Find("Points_11").transform.GetChild(rand);
				break;
		}
		
		// The lady model is hidden once the destination is chosen.
		NGUITools.SetActive(lady, false);
		
		// The beacon takes the point's x and z, but its height is fixed at -11 instead of the
		// point's own y.
		destination.transform.position = new Vector3(point.transform.position.x, -11, point.transform.position.z);
		NGUITools.SetActive(destination, true);
		
		NGUITools.SetActive(source, false);

		// The delivery time depends on currentCat, so it uses the category rolled by the most
		// recent ChoosePickUp_Group.
		SetDeliveryTime();
		
	}
	
	/// <summary>
	/// Starts a trip. It sets a 120 time limit, rolls the category and gap, and steps from
	/// currentStartPoint_Group with the same sign and wrap rules as the destination. It stores the
	/// result before placing the model.
	/// </summary>
	public void ChoosePickUp_Group()
	{
		float mul = 0.0f;
		Controller_StaticValues.currentRound_TimeLimit = 120;
		// Integer Random.Range excludes 10, so the category is 1 to 9.
		Controller_StaticValues.currentCat = Random.Range(1, 10);

		// The gap equals the category for 1 to 8. Category 9 also uses 8 and differs only in its
		// longer delivery time.
		switch(Controller_StaticValues.currentCat) {
			case 1:
				Controller_StaticValues.currentGap = 1;
				break;
			case 2:
				Controller_StaticValues.currentGap = 2;
				break;
			case 3:
				Controller_StaticValues.currentGap = 3;
				break;
			case 4:
				Controller_StaticValues.currentGap = 4;
				break;
			case 5:
				Controller_StaticValues.currentGap = 5;
				break;
			case 6:
				Controller_StaticValues.currentGap = 6;
				break;
			case 7:
				Controller_StaticValues.currentGap = 7;
				break;
			case 8:
				Controller_StaticValues.currentGap = 8;
				break;
			case 9:  //hardest - farthest distance
				Controller_StaticValues.currentGap = 8;
				break;
		}
		
		if(Controller_StaticValues.currentDirection == Controller_StaticValues.DIR_LEFT) {
			mul = 1.0f;
		}
		else {
			mul = -1.0f;
		}
		int newGroup = (int)(Controller_StaticValues.currentStartPoint_Group + mul * Controller_StaticValues.currentGap);
		
		if(newGroup < Controller_StaticValues.Points_A || newGroup > Controller_StaticValues.Points_L) {
			if(newGroup < Controller_StaticValues.Points_A) {
				int carry = newGroup;
				newGroup = Controller_StaticValues.Points_L + 1 + carry;
			}
			else if(newGroup > Controller_StaticValues.Points_L) {
				int carry = newGroup - Controller_StaticValues.Points_L;
				newGroup = Controller_StaticValues.Points_A + carry - 1;
			}
		}
		
		// Unlike ChooseDestination_Group, this does not clear firstTime, so every pick-up uses
		// group 1 until a destination has been chosen.
		if(firstTime) {
			newGroup = 1;
		}

		// Stored so that the next pick-up steps from this group.
		Controller_StaticValues.currentStartPoint_Group = newGroup;
		ChoosePickUp_Point(newGroup);
	}
	
	/// <summary>
	/// Uses the same per-group child counts as ChooseDestination_Point. Both tables must match each
	/// other and the real child count of each Points_N object.
	/// </summary>
	private void ChoosePickUp_Point(int pickUp_Group)
	{
		int max = 0;
		switch(pickUp_Group) {
			case 0:
				max = 3;
				break;
			case 1:
				max = 3;
				break;
			case 2:
				max = 5;
				break;
			case 3:
				max = 3;
				break;
			case 4:
				max = 7;
				break;
			case 5:
				max = 6;
				break;
			case 6:
				max = 5;
				break;
			case 7:
				max = 5;
				break;
			case 8:
				max = 4;
				break;
			case 9:
				max = 7;
				break;
			case 10:
				max = 7;
				break;
			case 11:
				max = 5;
				break;
		}
		
		int rand = Random.Range(0, max);
		Transform point = null;
		// The chosen child index is published as the current start point.
		Controller_StaticValues.currentStartPoint = rand;
		
		switch(pickUp_Group) {
			case 0:
				point = GameObject.Find("Points_0").transform.GetChild(rand);
				break;
			case 1:
				point = GameObject.Find("Points_1").transform.GetChild(rand);
				break;
			case 2:
				point = GameObject.Find("Points_2").transform.GetChild(rand);
				break;
			case 3:
				point = GameObject.Find("Points_3").transform.GetChild(rand);
				break;
			case 4:
				point = GameObject.Find("Points_4").transform.GetChild(rand);
				break;
			case 5:
				point = GameObject.Find("Points_5").transform.GetChild(rand);
				break;
			case 6:
				point = GameObject.Find("Points_6").transform.GetChild(rand);
				break;
			case 7:
				point = GameObject.Find("Points_7").transform.GetChild(rand);
				break;
			case 8:
				point = GameObject.Find("Points_8").transform.GetChild(rand);
				break;
			case 9:
				point = GameObject.Find("Points_9").transform.GetChild(rand);
				break;
			case 10:
				point = GameObject.Find("Points_10").transform.GetChild(rand);
				break;
			case 11:
				point = GameObject.Find("Points_11").transform.GetChild(rand);
				break;
		}
		
		// Renderer.materials returns this renderer's own material instances, so the texture swap
		// affects only the lady model.
		if(textureNumber % 2 == 0) {
			lady.transform.renderer.materials[0].SetTexture("_MainTex", tex_1);
		}
		else {
			lady.transform.renderer.materials[0].SetTexture("_MainTex", tex_2);
		}
		textureNumber++;

		// The rotation is resolved first so that rot is current when the model is oriented below.
		SetladyRotation(pickUp_Group, rand);

		NGUITools.SetActive(lady, true);
		SetRoundTime ();
				
		// The beacon sits at height -11 and the model at height 0, both on the point's x and z.
		source.transform.position = new Vector3(point.transform.position.x, -11, point.transform.position.z);
		lady.transform.position = new Vector3(point.transform.position.x, 0, point.transform.position.z);
		lady.transform.rotation = Quaternion.Euler(new Vector3(0, rot, 0));
		
		NGUITools.SetActive(source, true);
		// Only the pick-up beacon stays visible during this leg.
		NGUITools.SetActive(destination, false);
	}

	/// <summary>
	/// Every category from 1 to 9 maps to 120, matching the value ChoosePickUp_Group already set.
	/// Any other category leaves the limit unchanged.
	/// </summary>
	public void SetRoundTime()
	{
		switch(Controller_StaticValues.currentCat) {
		case 1:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 2:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 3:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 4:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 5:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 6:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 7:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 8:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		case 9:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			break;
		}
	}
	
	/// <summary>
	/// Sets both the round limit and the current limit from the category. Categories 1-4 give 60,
	/// 90, 120 and 150, and categories 5-9 give 160 up to 200 in steps of 10. Example: category 6
	/// gives 170.
	/// </summary>
	private void SetDeliveryTime()  
	{
		switch(Controller_StaticValues.currentCat) {
		case 1:
			Controller_StaticValues.currentRound_TimeLimit = 60;
			Controller_StaticValues.current_TimeLimit = 60;
			break;
		case 2:
			Controller_StaticValues.currentRound_TimeLimit = 90;
			Controller_StaticValues.current_TimeLimit = 90;
			break;
		case 3:
			Controller_StaticValues.currentRound_TimeLimit = 120;
			Controller_StaticValues.current_TimeLimit = 120;
			break;
		case 4:
			Controller_StaticValues.currentRound_TimeLimit = 150;
			Controller_StaticValues.current_TimeLimit = 150;
			break;
		case 5:
			Controller_StaticValues.currentRound_TimeLimit = 160;
			Controller_StaticValues.current_TimeLimit = 160;
			break;
		case 6:
			Controller_StaticValues.currentRound_TimeLimit = 170;
			Controller_StaticValues.current_TimeLimit = 170;
			break;
		case 7:
			Controller_StaticValues.currentRound_TimeLimit = 180;
			Controller_StaticValues.current_TimeLimit = 180;
			break;
		case 8:
			Controller_StaticValues.currentRound_TimeLimit = 190;
			Controller_StaticValues.current_TimeLimit = 190;
			break;
		case 9:
			Controller_StaticValues.currentRound_TimeLimit = 200;
			Controller_StaticValues.current_TimeLimit = 200;
			break;
		}
	
	}


	/// <summary>
	/// Looks up a yaw for each group and child index. Every index a group can produce, below its
	/// max in the point tables, assigns rot; the empty cases lie beyond those ranges. An unknown
	/// group leaves rot at its previous value.
	/// </summary>
	private void SetladyRotation(int pickUp_Group, int point)
	{
		if(pickUp_Group == 0) {
			switch(point) {
				case 0:
					rot = 90;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					break;
				case 4:
					break;					
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 1) {
			switch(point) {
				case 0:
					rot = 90;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					break;
				case 4:
					break;					
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 2) {
			switch(point) {
				case 0:
					rot = 90;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 135;
					break;					
				case 3:
					rot = 90;
					break;
				case 4:
					rot = 75;
					break;					
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 3) {
			switch(point) {
				case 0:
					rot = 90;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 0;
					break;					
				case 3:
					break;
				case 4:
					break;					
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 4) {
			switch(point) {
				case 0:
					rot = 90;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					rot = 135;
					break;
				case 4:
					rot = 90;
					break;					
				case 5:
					rot = 90;
					break;
				case 6:
					rot = 90;
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 5) {
			switch(point) {
				case 0:
					rot = 180;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					rot = 90;
					break;
				case 4:
					rot = 90;
					break;					
				case 5:
					rot = 90;
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 6) {
			switch(point) {
				case 0:
					rot = 105;
					break;
				case 1:
					rot = 58;
					break;
				case 2:
					rot = 270;
					break;					
				case 3:
					rot = 90;
					break;
				case 4:
					rot = 270;
					break;					
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 7) {
			switch(point) {
				case 0:
					rot = 270;
					break;
				case 1:
					rot = 270;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					rot = 90;
					break;
				case 4:
					rot = 90;
					break;					
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 8) {
			switch(point) {
				case 0:
					rot = 297;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					rot = 270;
					break;
				case 4:
					break;					
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 9) {
			switch(point) {
				case 0:
					rot = 90;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					rot = 90;
					break;
				case 4:
					rot = 90;
					break;					
				case 5:
					rot = 90;
					break;
				case 6:
					rot = 99;
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 10) {
			switch(point) {
				case 0:
					rot = 90;
					break;
				case 1:
					rot = 40;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					rot = 270;
					break;
				case 4:
					rot = 45;
					break;					
				case 5:
					rot = 210;
					break;
				case 6:
					rot = 90;
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
		else if(pickUp_Group == 11) {
			switch(point) {
				case 0:
					rot = 225;
					break;
				case 1:
					rot = 90;
					break;
				case 2:
					rot = 90;
					break;					
				case 3:
					rot = 90;
					break;
				case 4:
					rot = 152;
					break;					
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:					
					break;
			}
		}
	}
}
