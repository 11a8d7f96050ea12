/*
 * Names the shared no-action value for what the car is doing.
 */
using UnityEngine;

public class EnumCarDoing
{
	public const byte Idle = Controller_StaticValues.NOTHING;
}
