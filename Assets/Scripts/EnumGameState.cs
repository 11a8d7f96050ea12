/*
 * Gives readable names to game-state byte codes defined in Controller_StaticValues, so callers can
 * compare against these constants.
 */
using UnityEngine;

public class EnumGameState
{
	public const byte Playing = Controller_StaticValues.GAME_PLAY;
	public const byte Paused = Controller_StaticValues.GAME_PAUSE;
	public const byte GameOver = Controller_StaticValues.GAME_OVER;
	public const byte InControlOption = Controller_StaticValues.NONE;
	public const byte TitleScreen = Controller_StaticValues.NOT_IN_SCENE;
}
