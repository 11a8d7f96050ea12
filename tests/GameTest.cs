using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as a user would, through the example's scene table and commands, with its own
// PlayerPrefs file; a script exception anywhere fails the test.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Static fields outlive scene loads, so their first values are kept here and written back on
	/// every Restart. Constants and readonly fields are left out because they cannot be set.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();
	protected readonly StringWriter log = new StringWriter();
	/// <summary>
	/// Each test has its own PlayerPrefs file, so saved values never pass from one test to the
	/// next.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	static GameTest()
	{
		foreach (Type type in typeof(Controller_StaticValues).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) initialStatics[f] = f.GetValue(null);
	}

	protected GameTest() { Restart(); }

	// A new start of the program: nothing kept but the PlayerPrefs file.
	protected void Restart()
	{
		Engine.Reset();
		foreach (KeyValuePair<FieldInfo, object> initial in initialStatics) initial.Key.SetValue(null, initial.Value);
		// The output is set before Game.Start so the log also holds what happens at start-up.
		Engine.output = log;
		Game.Start(prefs);
	}

	protected static string Run(params string[] commands)
	{
		string answer = null;
		// Only the last command's answer is returned.
		foreach (string c in commands) answer = Game.Run(c);
		return answer;
	}

	protected static GameObject Find(string path) { return GameObject.Find(path); }

	protected static bool Active(string path) { return Find(path).activeInHierarchy; }

	protected static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }

	protected static string Sprite(string path) { return Find(path).GetComponent<UISprite>().spriteName; }

	protected static Controller_PickDrop PickDrop { get { return Find("Controller_PickDrop").GetComponent<Controller_PickDrop>(); } }

	protected static Transform ActivePick()
	{
		Controller_PickDrop p = PickDrop;
		// This fails unless exactly one pick-up point of all three ranges is active.
		return Assert.Single(p.shortRangePickPoints.Concat(p.midRangePickPoints).Concat(p.longRangePickPoints), t => t.gameObject.activeSelf);
	}

	protected static int Id(Transform pick) { return pick.GetComponent<Controller_CustomerLocation>().id; }

	// Picks up the customer at the active pick-up point; the id of their drop point.
	protected static int PickUp()
	{
		int id = Id(ActivePick());
		Run("enter Controller_PickDrop/Pick_" + id);
		return id;
	}

	protected void ToMainMenu() { Run("click Clicked_LoadMenu", "wait 0.1"); }

	protected void ToGarage() { ToMainMenu(); Run("click Clicked_Play", "wait 0.6"); }

	protected void ToGame() { ToGarage(); Run("click Clicked_Exit", "wait 0.6"); }

	protected void Play() { ToGame(); Run("click Clicked_OkControl", "wait 0.02"); }

	public void Dispose()
	{
		File.Delete(prefs);
		// Any script exception caught by the engine fails the test.
		Assert.Empty(Engine.exceptions);
	}
}
