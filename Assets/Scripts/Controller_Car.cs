/*
 * Drives the player's car each physics step from the shared Controller_StaticValues flags. The
 * pedals set a forward speed in mph, and the touch stick or tilt turns the car. The rigidbody
 * velocity is then set, and speed, gear, distance and crashes are written back.
 */
using UnityEngine;

public class Controller_Car : MonoBehaviour {

//===========================//
//==========VARIABLES========//

	const float MPH = 2.237f;	//mph in one world unit a second

	float acceleration = 20;	//mph a second
	float braking = 40;
	float handBraking = 100;
	float rolling = 5;
	float reverseTop = 20;		//mph

	Vector3 lastPosition;
	float distance;

//===========================//
//==========UNITY FUNCTIONS==//

	void Start () {
		lastPosition = transform.position;
		transform.FindChild ("Body").renderer.materials[0].SetTexture ("_MainTex", Resources.Load ("Texture/car_" + (Controller_StaticValues.carTexture + 1)) as Texture);
		transform.FindChild ("Tyres").renderer.materials[0].SetTexture ("_MainTex", Resources.Load ("Texture/tyre_" + (Controller_StaticValues.tyreTexture + 1)) as Texture);
	}

	void FixedUpdate () {
		if (Controller_StaticValues.currentGameState != Controller_StaticValues.GAME_PLAY)
			return;

		// Whole world units go to totalDistance and the fraction carries over: 0.7 then 0.6 gives
		// 1.3, which adds 1 and keeps 0.3.
		distance += (transform.position - lastPosition).magnitude;
		lastPosition = transform.position;
		Controller_StaticValues.totalDistance += (int)distance;
		distance -= (int)distance;

		float speed = Vector3.Dot (rigidbody.velocity, transform.forward) * MPH;
		// Handbrake wins over brake, and brake wins over accelerator; braking past zero reverses
		// the car down to -reverseTop.
		if (Controller_StaticValues.isHBPressed)
			speed = Mathf.MoveTowards (speed, 0, handBraking * Time.deltaTime);
		else if (Controller_StaticValues.isBrakePressed)
			speed = Mathf.Max (speed - braking * Time.deltaTime, -reverseTop);
		else if (Controller_StaticValues.isAccPressed)
			speed = Mathf.Min (speed + acceleration * Time.deltaTime, Controller_StaticValues.carSpeed_Top);
		else
			speed = Mathf.MoveTowards (speed, 0, rolling * Time.deltaTime);

		//Steering narrows from carSTEER_Max at rest to carSTEER_Min at top speed, in degrees a second.
		float steer = Controller_StaticValues.currentControl == 2 ? Controller_TouchStick.value : Input.acceleration.x;
		// Lerp clamps its fraction, so any speed at or above top speed uses carSTEER_Min.
		float steerAngle = Mathf.Lerp (Controller_StaticValues.carSTEER_Max, Controller_StaticValues.carSTEER_Min, Mathf.Abs (speed) / Controller_StaticValues.carSpeed_Top);
		// The turn flips direction in reverse and stops while at rest.
		if (speed != 0)
			transform.Rotate (Vector3.up * steer * steerAngle * Mathf.Sign (speed) * Time.deltaTime);

		// Velocity is replaced wholly along the facing direction, so any sideways slide is
		// dropped.
		rigidbody.velocity = transform.forward * (speed / MPH);

		Controller_StaticValues.carSpeed = Mathf.Abs (speed);
		// Gears split top speed into fifths: with a top of 100, 50 mph gives 1+2=3, and top speed
		// would give 6, capped at 5.
		if (speed < 0)
			Controller_StaticValues.carGear = -1;
		else if (speed == 0)
			Controller_StaticValues.carGear = 0;
		else
			Controller_StaticValues.carGear = Mathf.Min (5, 1 + (int)(5 * speed / Controller_StaticValues.carSpeed_Top));
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.transform.gameObject.layer == LayerMask.NameToLayer ("CAR"))
			Controller_StaticValues.totalCrash++;
	}
//===========================//
}
