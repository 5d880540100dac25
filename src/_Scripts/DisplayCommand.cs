/*
 * Shows a French controls reference in the attached GUIText: F1 shows the Xbox controller text, F2
 * the keyboard text, and F3 clears it.
 */
using UnityEngine;

public class DisplayCommand : MonoBehaviour {

	
	string sCommandsXbox;
	string sCommandsKeyboard;

	// Use this for initialization
	void Start () {
	
		guiText.alignment = TextAlignment.Left;
		guiText.anchor = TextAnchor.MiddleCenter;
		guiText.material.color = Color.red;
		// Shifts the text toward the upper left, in pixels. On a 1920×1080 screen the offset is
		// (-860, 500). The screen size is read only once, here.
		guiText.pixelOffset = new Vector2(- Screen.width/2 + 100, Screen.height/2 - 40);

		sCommandsXbox = "Commandes manette XBOX : \n";
		sCommandsXbox += " A  : Sauter \n";
		sCommandsXbox += " X  : PLAY / PAUSE \n";
		sCommandsXbox += " LT : REWIND \n";
		sCommandsXbox += " RT : FORWARD";

		sCommandsKeyboard = "Commandes clavier : \n";
		sCommandsKeyboard += " espace : Sauter \n";
		sCommandsKeyboard += "   2    : PLAY / PAUSE \n";
		sCommandsKeyboard += "   1    : REWIND \n";
		sCommandsKeyboard += "   3    : FORWARD";


	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.F1)){
			guiText.text = sCommandsXbox;
		}
		
		if (Input.GetKeyDown(KeyCode.F2)){
			guiText.text = sCommandsKeyboard;
		}
		
		if (Input.GetKeyDown(KeyCode.F3)){
			guiText.text = "";
		}
	}
}
