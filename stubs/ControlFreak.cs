// Stand-in for Control Freak's on-screen stick (no registry serves it): TouchController holds its sticks, and a
// stick's horizontal axis is set by whoever plays the finger's part.
using System.Collections.Generic;
using UnityEngine;

public class TouchController : MonoBehaviour
{
	readonly List<TouchStick> sticks = new List<TouchStick>();

	public TouchStick GetStick(int index)
	{
		while (sticks.Count <= index) sticks.Add(new TouchStick());
		return sticks[index];
	}
}

public class TouchStick
{
	public float horizontal;

	public float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0; }
}
