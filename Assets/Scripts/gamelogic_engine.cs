/*
 * Each frame, shows or hides the exit prompt to match the static is_show_prompt flag. Yes quits
 * the application; No hides the prompt and sets is_active_menu.
 */
using UnityEngine;

public class gamelogic_engine : MonoBehaviour
{
	public static bool is_show_prompt;
	public static bool is_active_menu;
	public static int show_fulladscounter;

	GameObject exitPrompt;

	void Start()
	{
		exitPrompt = GameObject.Find("UI Root/ExitPrompt");
	}

	void Update()
	{
		NGUITools.SetActive(exitPrompt, is_show_prompt);
	}

	public void Clicked_Yes()
	{
		Application.Quit();
	}

	public void Clicked_No()
	{
		is_show_prompt = false;
		is_active_menu = true;
	}
}
