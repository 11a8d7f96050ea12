// Starts the game as the engine would and takes typed commands, one a line, from standard input; the engine's log
// and each command's answer go to standard output. `dotnet run --project example`, then for example:
//   click PrivacyPolicyAccept / click Clicked_LoadMenu / wait 1 / show UI Root / prefs / quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game
{
	public const float FrameTime = 0.02f;

	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Start(Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string answer = Run(line);
			if (answer == null) break;
			Console.WriteLine(answer);
			if (Engine.quit) break;
		}
	}

	// Loads Scene_Engine, the first scene, with PlayerPrefs kept in this file, and runs a frame.
	public static void Start(string prefsFile)
	{
		PlayerPrefs.Open(prefsFile);
		Engine.sceneBuilder = Scenes.Build;
		Engine.prefabBuilder = Scenes.Prefab;
		Engine.Load("Scene_Engine");
		Engine.Frame(FrameTime);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame(FrameTime);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// One command; its answer, or null for quit.
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ');
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length + 1) : "";
		switch (words[0])
		{
		case "wait":
			Frames((int)Math.Round(Number(rest) / FrameTime));
			return "waited " + rest + " s";
		case "click":
			return Click(words[1], words.Length > 2 ? GameObject.Find(rest.Substring(words[1].Length + 1)) : null);
		case "key":
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
			Frames(1);
			return "key " + rest;
		case "swipe":
			Input.Finger(TouchPhase.Began, new Vector2(400, 240));
			Frames(1);
			Input.Finger(TouchPhase.Ended, new Vector2(400 + Number(rest), 240));
			Frames(1);
			return "swiped " + rest;
		case "stick":
			foreach (GameObject go in Engine.Objects())
				foreach (TouchController c in go.GetComponents<TouchController>()) c.GetStick(0).horizontal = Number(rest);
			return "stick " + rest;
		case "tilt":
			Input.acceleration = new Vector3(Number(rest), 0, 0);
			return "tilt " + rest;
		case "type":
			GameObject.Find(words[1]).GetComponent<UILabel>().text = rest.Substring(words[1].Length).Trim();
			return "typed into " + words[1];
		case "enter":
		case "hit":
			return Touch(words[0], GameObject.Find(rest));
		case "place":
			GameObject.Find(string.Join(" ", words.Skip(4))).transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
			return "placed";
		case "pause":
		case "resume":
			foreach (GameObject go in Engine.Objects().ToList()) go.SendMessage("OnApplicationPause", words[0] == "pause");
			return words[0] + "d";
		case "load":
			Application.LoadLevel(rest);
			Frames(1);
			return "loaded " + Application.loadedLevelName;
		case "show":
			return Show(GameObject.Find(rest), "").TrimEnd('\n');
		case "prefs":
			return string.Join("\n", PlayerPrefs.All().Select(kv => kv.Key + " = " + kv.Value));
		case "quit":
			return null;
		}
		return "unknown command: " + words[0];
	}

	// An NGUI button's message, to every active object of the scene whose scripts have the method.
	static string Click(string method, GameObject value)
	{
		int count = 0;
		foreach (GameObject go in Engine.Objects().ToList())
		{
			if (!go.activeInHierarchy || !go.GetComponents<MonoBehaviour>().Any(c => Engine.Method(c.GetType(), method) != null)) continue;
			go.SendMessage(method, value);
			count++;
		}
		return count == 0 ? "nothing has " + method : "clicked " + method;
	}

	// The car's body collider enters and stays in the target's trigger, or the target and the car collide (both are
	// told), in the physics step of the next frame.
	static string Touch(string how, GameObject target)
	{
		GameObject car = GameObject.Find("Car");
		Collider body = car.transform.FindChild("Body").GetComponent<Collider>();
		if (!target.activeInHierarchy) return target.name + " is inactive";
		if (target.GetComponents<Collider>().Any(c => !c.enabled)) return target.name + "'s collider is disabled";
		Engine.AtPhysics(() =>
		{
			if (how == "hit")
			{
				target.SendMessage("OnCollisionEnter", new Collision(car.transform));
				car.SendMessage("OnCollisionEnter", new Collision(target.transform));
			}
			else
			{
				target.SendMessage("OnTriggerEnter", body);
				target.SendMessage("OnTriggerStay", body);
			}
		});
		Frames(1);
		return how == "hit" ? "hit " + target.name : "entered " + target.name;
	}

	static string Show(GameObject go, string indent)
	{
		StringBuilder s = new StringBuilder(indent + go.name);
		if (!go.activeSelf) s.Append(" inactive");
		if (go.transform.position.magnitude > 0) s.Append(" at " + go.transform.position);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel) s.Append(" label \"" + ((UILabel)c).text + "\"");
			UISprite sprite = c as UISprite;
			if (sprite != null) s.Append(" sprite \"" + sprite.spriteName + "\" fill " + sprite.fillAmount + " " + sprite.color + (sprite.enabled ? "" : " disabled"));
			if (c is Collider && !((Collider)c).enabled) s.Append(" collider disabled");
			if (c is Renderer)
				foreach (Material m in ((Renderer)c).materials)
					foreach (Texture t in m.textures.Values) s.Append(" texture " + t.name);
			if (c is Animation && ((Animation)c).playing != null) s.Append(" animation " + ((Animation)c).playing);
			if (c is AudioSource && ((AudioSource)c).isPlaying) s.Append(" audio playing volume " + ((AudioSource)c).volume);
		}
		s.Append('\n');
		for (int i = 0; i < go.transform.childCount; i++) s.Append(Show(go.transform.GetChild(i).gameObject, indent + "  "));
		return s.ToString();
	}
}
