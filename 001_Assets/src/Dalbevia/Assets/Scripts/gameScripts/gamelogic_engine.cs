using UnityEngine;

public class gamelogic_engine
{
	public static bool is_show_prompt;
	public static bool is_active_menu;
	public static int show_fulladscounter;
}
