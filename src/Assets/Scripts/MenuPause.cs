using UnityEngine;

//-----------------------------------------------
// MenuPause
// Notes: True while the game is paused by the menu,
// TimeMaster hides the time HUD then
//-----------------------------------------------
public class MenuPause : MonoBehaviour {
	
	public static bool g_bPauseGame = false;
}
