// The engine's part that the Unity editor's scenes played: for each scene, the objects it holds, in this order, and
// the game scripts on them. Each script's null public fields of GameObject or stand-in component type get a child
// object named after the field, as the inspector's references would; arrays stay empty unless filled here.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Waypoints per group, Points_0 to Points_11. Point i of group g sits at (g*100, 0, i*10).
	/// </summary>
	static readonly int[] pointsInGroup = { 3, 3, 5, 3, 7, 6, 5, 5, 4, 7, 7, 5 };

	public static void Build(string level)
	{
		switch (level)
		{
		case "Scene_Engine":
			Add<Controller_StaticValues>("Controller_StaticValues");
			Add<Controller_AchieManager>("Controller_AchieManager");
			Add<StoreManagerScript>("StoreManager");
			Add<Controller_NonDestructible>("NonDestructible");
			Add<Controller_Message>("Controller_Message");
			Add<Controller_EngineUI>("UI Root");
			break;
		case "Scene_MainMenu":
			Add<Controller_Message>("Controller_Message");
			Add<Controller_MainMenu>("UI Root");
			Add<gamelogic_engine>("gamelogic_engine");
			break;
		case "Scene_Garage":
			Add<Controller_Message>("Controller_Message");
			Add<Controller_Garage>("UI Root");
			for (int i = 1; i <= 5; i++)
			{
				Add<RotateCar>("UI Root/car_" + i);
				Add<Controller_RotateTyre>("UI Root/car_" + i + "/tyre");
			}
			Add<Controller_RotateButton>("UI Root/gameStartButton");
			break;
		case "Scene_Game":
			BuildGame();
			break;
		case "ScoreUI":
			Add<ScoreUI>("ScoreUI");
			break;
		case "SubmitScoreUI":
			Add<SubmitScoreUI>("SubmitScoreUI");
			break;
		}
	}

	// The prefabs that Resources held: each car, Prefabs/Car_N, carries its script and a rigidbody, with its Body
	// collider, on layer CAR like the traffic.
	public static void Prefab(string path, GameObject prefab)
	{
		if (!path.StartsWith("Prefabs/Car_")) return;
		// Needs a child named Body, and a prefab without it throws.
		GameObject body = prefab.transform.FindChild("Body").gameObject;
		prefab.layer = body.layer = LayerMask.NameToLayer("CAR");
		body.AddComponent<Collider>();
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<Controller_Car>();
	}

	static void BuildGame()
	{
		Add<Controller_Main>("Controller_Main");
		Add<Controller_GUIController>("UI Root");
		Add<Controller_Message>("Controller_Message");
		Controller_PickDrop pickDrop = Add<Controller_PickDrop>("Controller_PickDrop");
		// Ids run 1-9, 1001-1011 and 2001-2012, so each range keeps its own thousands digit.
		pickDrop.shortRangePickPoints = Points(1, 9, out pickDrop.shortRangeDropPoints);
		pickDrop.midRangePickPoints = Points(1001, 11, out pickDrop.midRangeDropPoints);
		pickDrop.longRangePickPoints = Points(2001, 12, out pickDrop.longRangeDropPoints);
		Add<Controller_ArrowDirection>("Main_Camera/Camera/arrow3");
		Add<Controller_TimeBonus_OnRoad>("TimeBonus_OnRoad");
		Add<Controller_HydPB>("Hydrant");
		Transform[] path = new Transform[6];
		for (int i = 0; i < path.Length; i++)
		{
			path[i] = GameObject.Find("TrafficPath/Point_" + i).transform;
			// Points 0-2 lie at x 0, 20, 40 on z 0 and points 3-5 at x 40, 20, 0 on z 30, forming
			// a closed loop.
			path[i].position = new Vector3(i < 3 ? i * 20 : (5 - i) * 20, 0, i < 3 ? 0 : 30);
		}
		foreach (string name in new[] { "van_B", "TrafficCar_2_C" })
		{
			Traffic_CSharp traffic = Add<Traffic_CSharp>(name);
			traffic.path = path;
			// van_B starts on point 0 and TrafficCar_2_C on point 3. Their Start then aims them at
			// points 1 and 4, both inside the six-point path.
			traffic.transform.position = path[name == "van_B" ? 0 : 3].position;
			traffic.gameObject.layer = LayerMask.NameToLayer("CAR");
			traffic.GetComponent<Collider>();
		}
		Add<Controller_TouchStick>("Controller_TouchStick");
		Add<Controller_PositionFinder>("Controller_PositionFinder");
		for (int group = 0; group < pointsInGroup.Length; group++)
			for (int i = 0; i < pointsInGroup[group]; i++)
				GameObject.Find("Points_" + group + "/Point_" + i).transform.position = new Vector3(group * 100, 0, i * 10);
		Add<Controller_Beacon>("beacon_PickUp");
		Add<Controller_Beacon>("beacon_Destination");
	}

	// Pick-up points Controller_PickDrop/Pick_ID, each with its arrow, and their drop points Controller_PickDrop/ID.
	static Transform[] Points(int firstId, int count, out Transform[] drops)
	{
		Transform[] picks = new Transform[count];
		drops = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			int id = firstId + i;
			Controller_CustomerLocation pick = Add<Controller_CustomerLocation>("Controller_PickDrop/Pick_" + id);
			pick.id = id;
			pick.transform.FindChild("arrow_red");
			picks[i] = pick.transform;
			Controller_CustomerDestination drop = Add<Controller_CustomerDestination>("Controller_PickDrop/" + id);
			// Category comes from the thousands: 5 gives 1, 1005 gives 2, 2003 gives 3.
			drop.cat = (byte)(id / 1000 + 1);
			drops[i] = drop.transform;
		}
		return picks;
	}

	// The object at this path, new and held inactive while its script is added and its references filled, then active.
	static T Add<T>(string path) where T : Component
	{
		// A name without '/' makes a new root object. A path must already exist as an active
		// object, usually a child made while filling an earlier script's fields, or Find returns
		// null.
		bool root = !path.Contains("/");
		GameObject go = root ? new GameObject(path) : GameObject.Find(path);
		// While the object is inactive, Unity holds back the script's Awake until activation, so
		// the references below are in place when it runs.
		if (root) go.SetActive(false);
		T script = go.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields set by their initializers keep their values.
			if (field.GetValue(script) != null) continue;
			Type type = field.FieldType;
			if (type.IsArray && (type.GetElementType() == typeof(GameObject) || typeof(Component).IsAssignableFrom(type.GetElementType())))
				field.SetValue(script, Array.CreateInstance(type.GetElementType(), 0));
			else if (type == typeof(GameObject))
				field.SetValue(script, go.transform.FindChild(field.Name).gameObject);
			else if (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(GameObject).Assembly)
			{
				GameObject child = go.transform.FindChild(field.Name).gameObject;
				// A Transform field takes the child's own transform instead of adding one.
				field.SetValue(script, type == typeof(Transform) ? child.transform : child.AddComponent(type));
			}
		}
		if (root) go.SetActive(true);
		return script;
	}
}
