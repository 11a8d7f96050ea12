/*
 * Drives a traffic vehicle around a looping waypoint path. Start picks the starting waypoint index
 * from the object's name; other names keep the currentTarget set on the component. Every
 * LateUpdate advances the target when the car is close to it, turns the car toward it and moves it
 * forward unless another car is just ahead.
 */
using UnityEngine;

public class Traffic_CSharp : MonoBehaviour {

	public Transform[] path;
	private bool canMove = false;
	private bool isSteer = false;
	public int currentTarget = 0;
	public float minimumDistance = 2f;
	public float speed = 5;
	public float rotationSpeed = 5;
	public float radius = 2;
	public float threshHoldAngle = 10;
	public Transform[] tyre;
	void Start () {
		
		// Each index chosen here must be below path.Length, or the first GetTarget throws.
		if ( this.transform.name == "TrafficCar_1_A") 
		{
			this.currentTarget = 47;
		} 
		else if ( this.transform.name == "TrafficCar_1_B") 
		{
			this.currentTarget = 24;
		} 
		else if ( this.transform.name == "TrafficCar_4_A") 
		{
			this.currentTarget = 11;
		}
		 else if ( this.transform.name == "TrafficCar_2_A") 
		{
			this.currentTarget = 19;
		}
		 else if ( this.transform.name == "TrafficCar_2_B") 
		{
			this.currentTarget = 14;
		}
		 else if ( this.transform.name == "TrafficCar_3_A") 
		{
			this.currentTarget = 5;
		}
		 else if ( this.transform.name == "TrafficCar_3_B") 
		{
			this.currentTarget = 13;
		}
		 else if ( this.transform.name == "TrafficCar_4_A") 
		{
			this.currentTarget = 10;
		}
		 else if ( this.transform.name == "van_A") 
		{
			this.currentTarget = 26	;
		}
		 else if ( this.transform.name == "van_B") 
		{
			this.currentTarget = 1;
		}
		else if ( this.transform.name == "TrafficCar_1_C") 
		{
			this.currentTarget = 14;
		}
		else if ( this.transform.name == "TrafficCar_2_C") 
		{
			this.currentTarget = 4;
		}
		else if ( this.transform.name == "TrafficCar_3_C") 
		{
			this.currentTarget = 19;
		}
		else if ( this.transform.name == "TrafficCar_4_B") 
		{
			this.currentTarget = 5;
		}
		else if ( this.transform.name == "TrafficCar_4_C") 
		{
			this.currentTarget = 14;
		}
	}
	
	void LateUpdate () {
		this.GetTarget();
		this.Steer();
		this.Move();
	}
	
	void GetTarget()
	{
		// The waypoint's height is replaced by the car's own, so arrival is measured on the
		// horizontal plane only. After the last waypoint, the index wraps to 0.
		Vector3 target = new Vector3(this.path[this.currentTarget].position.x,this.transform.position.y,this.path[this.currentTarget].position.z);
	    float distance = (target - this.transform.position).magnitude;
		
		if(distance < this.minimumDistance)
		{
			this.currentTarget ++;
			if(this.currentTarget > this.path.Length - 1)
			{
				this.currentTarget = 0;
			}	
			this.isSteer = true;
		}
	}
	
	void Steer()
	{
		
		
		Vector3 target = new Vector3(this.path[this.currentTarget].position.x,this.transform.position.y,this.path[this.currentTarget].position.z);
		
		Vector3 direction = (target - this.transform.position).normalized;
		Quaternion targetRotation = Quaternion.LookRotation(direction);
		// Slerp by deltaTime × rotationSpeed turns a fraction of the remaining angle each frame,
		// e.g. 0.02 s × 5 = 10%, so the turn eases in rather than snapping.
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation,targetRotation,Time.deltaTime * this.rotationSpeed);
		this.isSteer = true;
		
	}
	
	void Move()
	{
		
		RaycastHit hit;
		// Sweeps a sphere of the given radius 1 unit ahead, against the CAR layer only. Any hit
		// holds the car still for this frame, and it moves again once the sweep is clear.
		if(!Physics.SphereCast(this.transform.position,this.radius,this.transform.forward,out hit,1,1 << LayerMask.NameToLayer("CAR")))
		{
			this.transform.Translate(this.transform.forward * this.speed * Time.deltaTime, Space.World);
		}
		
	
	}
}
