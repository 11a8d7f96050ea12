/*
 * Manages the pick-up and drop-off markers of a delivery round. At start every marker in the six
 * arrays is hidden, and the three pick-up arrays are shuffled once. When GetPickUpPoint is called,
 * the current wave read from Controller_StaticValues decides which distance band and which index
 * to reveal, and the arrow object under Main_Camera is pointed at that marker. After a pick-up,
 * ActivateDropPoint takes a numeric id, chooses the band from its size and reveals the drop marker
 * whose object name is that number. Each wave also resets the shared pick and drop availability
 * counters to 1.
 */
using UnityEngine;

public class Controller_PickDrop : MonoBehaviour
{
	public int totalPickPoints;
	/// <summary>
	/// Pick-up markers for each distance band. Their order is randomized once in Start, so the
	/// index a wave selects maps to a different marker in each session but stays fixed within a
	/// session.
	/// </summary>
	public Transform[] shortRangePickPoints;
	public Transform[] midRangePickPoints;
	public Transform[] longRangePickPoints;

	/// <summary>
	/// Drop-off markers are never shuffled, because ActivateDropPoint matches them by object name
	/// rather than by index.
	/// </summary>
	public Transform[] shortRangeDropPoints;
	public Transform[] midRangeDropPoints;
	public Transform[] longRangeDropPoints;

	/// <summary>
	/// ActivatePickPoints sets these from the wave. The non-zero one, minus one, is the array index
	/// that gets revealed. After any wave case at most one of the three is non-zero.
	/// </summary>
	public int shortRangePick_Count;
	public int midRangePick_Count;
	public int longRangePick_Count;
	
	/// <summary>
	/// Exclusive upper bounds that sort a drop id into a band: below 1000 is short, below 2000 is
	/// mid and below 3000 is long. Ids of 3000 or more match no band.
	/// </summary>
	private int shortRangePick_Range = 1000;
	private int midRangePick_Range = 2000;
	private int longRangePick_Range = 3000;

	// Use this for initialization
	void Start ()
	{
		// Every marker starts hidden, so only the marker chosen later by GetPickUpPoint or
		// ActivateDropPoint becomes visible.
		DeactivateAllPoints ();
		// Only the pick arrays are shuffled, and only here, once per component lifetime.
		ShufflePoints();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Public entry point that reveals the pick-up marker for Controller_StaticValues.currentWave.
	/// It relies on Start having already hidden and shuffled the arrays.
	/// </summary>
	public void GetPickUpPoint()
	{
		ActivatePickPoints();
	}

	/// <summary>
	/// Hides every pick and drop marker. Every array element must be assigned, because reading
	/// gameObject from a null entry throws.
	/// </summary>
	private void DeactivateAllPoints()
	{
		for (int i=0; i < shortRangePickPoints.Length; i++)
		{
			NGUITools.SetActive(shortRangePickPoints[i].gameObject, false);
		}
		for (int i=0; i < midRangePickPoints.Length; i++)
		{
			NGUITools.SetActive(midRangePickPoints[i].gameObject, false);
		}
		for (int i=0; i < longRangePickPoints.Length; i++)
		{
			NGUITools.SetActive(longRangePickPoints[i].gameObject, false);
		}
		for (int i=0; i < shortRangeDropPoints.Length; i++)
		{
			NGUITools.SetActive(shortRangeDropPoints[i].gameObject, false);
		}
		for (int i=0; i < midRangeDropPoints.Length; i++)
		{
			NGUITools.SetActive(midRangeDropPoints[i].gameObject, false);
		}
		for (int i=0; i < longRangeDropPoints.Length; i++)
		{
			NGUITools.SetActive(longRangeDropPoints[i].gameObject, false);
		}
	}	
	
	/// <summary>
	/// Hides only the three pick arrays and leaves drop markers as they are.
	/// </summary>
	private void DeactivateAllPickPoints()
	{
		for (int i=0; i < shortRangePickPoints.Length; i++)
		{
			NGUITools.SetActive(shortRangePickPoints[i].gameObject, false);
		}
		for (int i=0; i < midRangePickPoints.Length; i++)
		{
			NGUITools.SetActive(midRangePickPoints[i].gameObject, false);
		}
		for (int i=0; i < longRangePickPoints.Length; i++)
		{
			NGUITools.SetActive(longRangePickPoints[i].gameObject, false);
		}
	}
	
	/// <summary>
	/// Hides only the three drop arrays and leaves pick markers as they are.
	/// </summary>
	private void DeactivateAllDropPoints()
	{
		for (int i=0; i < shortRangeDropPoints.Length; i++)
		{
			NGUITools.SetActive(shortRangeDropPoints[i].gameObject, false);
		}
		for (int i=0; i < midRangeDropPoints.Length; i++)
		{
			NGUITools.SetActive(midRangeDropPoints[i].gameObject, false);
		}
		for (int i=0; i < longRangeDropPoints.Length; i++)
		{
			NGUITools.SetActive(longRangeDropPoints[i].gameObject, false);
		}
	}

	/// <summary>
	/// Fisher–Yates shuffle run from the back of each array. stackPos walks from Length-1 down to 0
	/// and swaps with a random index in 0..stackPos. For a length of 3, index 2 swaps with any of
	/// 0..2, then index 1 with 0..1, then index 0 with itself. Each array is shuffled
	/// independently, and an empty array is left untouched.
	/// </summary>
	private void ShufflePoints()
	{
		// suffling pick up points
		// shuffle short points
		for(int i = 0; i < shortRangePickPoints.Length ; i++ ) {
			int stackPos = shortRangePickPoints.Length - ( i+1 );
			// Unity's integer Random.Range excludes its upper bound, so adding 1 makes stackPos
			// itself a possible choice and lets an element stay in place.
			int randPos = Random.Range( 0, stackPos + 1 );
			Transform temp = shortRangePickPoints[stackPos];
			shortRangePickPoints[stackPos] = shortRangePickPoints[randPos];
			shortRangePickPoints[randPos] = temp;
		}
		// shuffle mid points
		for(int i = 0; i < midRangePickPoints.Length ; i++ ) {
			int stackPos = midRangePickPoints.Length - ( i+1 );
			int randPos = Random.Range( 0, stackPos + 1 );
			Transform temp = midRangePickPoints[stackPos];
			midRangePickPoints[stackPos] = midRangePickPoints[randPos];
			midRangePickPoints[randPos] = temp;
		}
		// shuffle long points
		for(int i = 0; i < longRangePickPoints.Length ; i++ ) {
			int stackPos = longRangePickPoints.Length - ( i+1 );
			int randPos = Random.Range( 0, stackPos + 1 );
			Transform temp = longRangePickPoints[stackPos];
			longRangePickPoints[stackPos] = longRangePickPoints[randPos];
			longRangePickPoints[randPos] = temp;
		}
	}
	
	/// <summary>
	/// Maps the wave to a band and a count. Waves 1-9 use the short band with a count equal to the
	/// wave. Waves 10-20 use the mid band with the wave minus 9, and waves 21-32 the long band with
	/// the wave minus 20. Any other wave gets a random long count. Example: wave 14 gives
	/// midRangePick_Count 5, so midRangePickPoints[4] is shown. Each array must hold at least its
	/// band's highest count (9 short, 11 mid, 12 long), or the index is out of range.
	/// </summary>
	private void ActivatePickPoints()
	{
		switch(Controller_StaticValues.currentWave) {
			case 1:
				// Only wave 1 sets the round time limit; every other wave leaves
				// currentRound_TimeLimit as it was.
				Controller_StaticValues.currentRound_TimeLimit = 500;

				shortRangePick_Count = 1;
				midRangePick_Count = 0;
				longRangePick_Count = 0;
				
				// Every case, the default included, resets both availability counters to 1.
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 2:
				shortRangePick_Count = 2;
				midRangePick_Count = 0;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 3:
				shortRangePick_Count = 3;
				midRangePick_Count = 0;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 4:
				shortRangePick_Count = 4;
				midRangePick_Count = 0;
				longRangePick_Count = 0;

				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 5:
				shortRangePick_Count = 5;
				midRangePick_Count = 0;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 6:
				shortRangePick_Count = 6;
				midRangePick_Count = 0;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 7:
				shortRangePick_Count = 7;
				midRangePick_Count = 0;
				longRangePick_Count = 0;

				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 8:
				shortRangePick_Count = 8;
				midRangePick_Count = 0;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 9:
				shortRangePick_Count = 9;
				midRangePick_Count = 0;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;				
			case 10:
				shortRangePick_Count = 0;
				midRangePick_Count = 1;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;				
			case 11:
				shortRangePick_Count = 0;
				midRangePick_Count = 2;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 12:
				shortRangePick_Count = 0;
				midRangePick_Count = 3;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 13:
				shortRangePick_Count = 0;
				midRangePick_Count = 4;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 14:
				shortRangePick_Count = 0;
				midRangePick_Count = 5;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 15:
				shortRangePick_Count = 0;
				midRangePick_Count = 6;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 16:
				shortRangePick_Count = 0;
				midRangePick_Count = 7;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 17:
				shortRangePick_Count = 0;
				midRangePick_Count = 8;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 18:
				shortRangePick_Count = 0;
				midRangePick_Count = 9;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 19:
				shortRangePick_Count = 0;
				midRangePick_Count = 10;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 20:
				shortRangePick_Count = 0;
				midRangePick_Count = 11;
				longRangePick_Count = 0;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 21:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 1;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 22:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 2;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 23:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 3;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 24:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 4;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 25:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 5;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;				
			case 26:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 6;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 27:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 7;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 28:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 8;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 29:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 9;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 30:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 10;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 31:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 11;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
			case 32:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				longRangePick_Count = 12;
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;


				
				
			default:
				shortRangePick_Count = 0;
				midRangePick_Count = 0;
				// Integer Random.Range excludes 13, so the count is 1 to 12 and the revealed index
				// is 0 to 11.
				longRangePick_Count = Random.Range(1,13); //randomize point
				
				Controller_StaticValues.totalPickAvailable = 1;
				Controller_StaticValues.totalDropAvailable = 1;
				break;
		}
		
		// Each check reveals the marker at count-1 and redirects the arrow to it. If more than one
		// count were non-zero, the last band checked would set the arrow's destination.
		// GameObject.Find with this path returns only an active object, and if arrow3 is not found
		// the .transform access throws.
		if(shortRangePick_Count > 0) {
			NGUITools.SetActive(shortRangePickPoints[shortRangePick_Count-1].gameObject, true);
			GameObject.Find("Main_Camera/Camera/arrow3").transform.GetComponent<Controller_ArrowDirection>().destination_Transform = shortRangePickPoints[shortRangePick_Count-1];
		}
		if(midRangePick_Count > 0) {
			NGUITools.SetActive(midRangePickPoints[midRangePick_Count-1].gameObject, true);
			GameObject.Find("Main_Camera/Camera/arrow3").transform.GetComponent<Controller_ArrowDirection>().destination_Transform = midRangePickPoints[midRangePick_Count-1];
		}
		if(longRangePick_Count > 0) {
			NGUITools.SetActive(longRangePickPoints[longRangePick_Count-1].gameObject, true);
			GameObject.Find("Main_Camera/Camera/arrow3").transform.GetComponent<Controller_ArrowDirection>().destination_Transform = longRangePickPoints[longRangePick_Count-1];
		}
	}
	
	// To be called after the character is picked from the pick up point
	public void ActivateDropPoint(int id)
	{
		// The band is chosen by the id's size, then each drop marker's object name is compared
		// with the id written in decimal. Example: 1504 is not below 1000 but is below 2000, so
		// midRangeDropPoints is searched for an object named 1504. Negative ids fall into the
		// short band. Ids of 3000 or more, or ids with no matching name, change nothing.
		if(id < shortRangePick_Range) {
			for (int i=0; i < shortRangeDropPoints.Length; i++)
			{
				if(shortRangeDropPoints[i].name == id.ToString()) {
					NGUITools.SetActive(shortRangeDropPoints[i].gameObject, true);
					GameObject.Find("Main_Camera/Camera/arrow3").transform.GetComponent<Controller_ArrowDirection>().destination_Transform = shortRangeDropPoints[i];
					// The loop stops at the first matching name, so with duplicate names only the
					// earliest in array order is revealed.
					break;
				}
			}
		}
		else if(id < midRangePick_Range) {
			for (int i=0; i < midRangeDropPoints.Length; i++)
			{
				if(midRangeDropPoints[i].name == id.ToString()) {
				NGUITools.SetActive(midRangeDropPoints[i].gameObject, true);
					GameObject.Find("Main_Camera/Camera/arrow3").transform.GetComponent<Controller_ArrowDirection>().destination_Transform = midRangeDropPoints[i];
					break;
				}
			}
		}
		else if(id < longRangePick_Range) {
			for (int i=0; i < longRangeDropPoints.Length; i++)
			{
				if(longRangeDropPoints[i].name == id.ToString()) {
				NGUITools.SetActive(longRangeDropPoints[i].gameObject, true);
					GameObject.Find("Main_Camera/Camera/arrow3").transform.GetComponent<Controller_ArrowDirection>().destination_Transform = longRangeDropPoints[i];
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the constant 0 regardless of any marker state.
	/// </summary>
	public int PickPointLeft()
	{
		return 0;
	}
	
	/// <summary>
	/// Likewise returns 0 regardless of any marker state.
	/// </summary>
	public int DropPointLeft()
	{
		return 0;
	}
}
