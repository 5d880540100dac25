using UnityEngine;

public class GuiTuto : MonoBehaviour 
{
	private bool isTutoPlayPauseDisplayed;
	private bool isTutoForwardDisplayed;
	private bool isTutoRewindDisplayed;
	
	private float clock;
	private float timeDisplay;
	
	private int xPosLabel;
	private int yPosLabel;

	private Texture textXboxPadTopNormal;
	private Texture textPlayPause;
	private Texture textForward2;
	private Texture textForwardInfo;
	private Texture textRewind2;
	private Texture textRewindInfo;

	
	// Use this for initialization
	void Start () 
	{
		// Active Switch
		isTutoPlayPauseDisplayed = false;
		isTutoForwardDisplayed = false;
		isTutoRewindDisplayed = false;
		
		// Clock
		clock = 0;
		// The play/pause tutorial stays 6 s; forward and rewind use a fixed 10 s in OnGUI.
		timeDisplay = 6.0f;
		
		// Left edge 256 px left of centre, top 128 px above the bottom; at 1920 x 1080 that is
		// (704, 952).
		xPosLabel = Screen.width / 2 - 256;
		yPosLabel = Screen.height - 128;
		
		// Load Textures
		textPlayPause = Resources.Load("Tuto_Play_Pause") as Texture;
		textXboxPadTopNormal = Resources.Load("XboxPadTopNormal") as Texture;
		textForward2 = Resources.Load("TutoForward2") as Texture;
		textForwardInfo = Resources.Load("TutoForward3") as Texture;
		textRewind2 = Resources.Load("TutoRewind2") as Texture;
		textRewindInfo = Resources.Load("TutoRewind3") as Texture;
		
	}

	//--------------------
	// Activate Switch
	//--------------------
	private void ActiveGUI(int nbTuto)
	{
		// Each tutorial hides the previous one and restarts the shared clock; any other number
		// does nothing.
		switch(nbTuto)
		{
		// Tuto Play Pause
		case 1 :
			isTutoPlayPauseDisplayed = true;
			clock = 0;
			break;
		
		// Tuto Forward (Next room)
		case 2 :
			isTutoPlayPauseDisplayed = false;
			isTutoForwardDisplayed = true;
			clock = 0;
			break;
		
		// Tuto Rewind (Previous room)
		case 3 :
			isTutoForwardDisplayed = false;
			isTutoRewindDisplayed = true;
			clock = 0;
			break;
		}
	}
	
	void OnGUI ()
	{
		//////////////
		// Tuto Play Pause
		//////////////
		if(isTutoPlayPauseDisplayed && clock < timeDisplay) // only during display
		{
			// Increment clock (once a frame: OnGUI runs for the layout and the repaint)
			if(Event.current.type == EventType.Repaint)
				clock += Time.deltaTime;

			// Local play / pause
			Rect usePosPlayPause = new Rect (xPosLabel, yPosLabel, 600, 200);
			GUI.Label (usePosPlayPause, textPlayPause);
		}
		
		//////////////
		// Tuto Forward
		//////////////
		if(isTutoForwardDisplayed && clock < 10) // only during display
		{
			// Increment clock (once a frame: OnGUI runs for the layout and the repaint)
			if(Event.current.type == EventType.Repaint)
				clock += Time.deltaTime;

			// Local play / pause
			Rect usePosForward = new Rect (xPosLabel+150, yPosLabel, 450, 200);
			GUI.Label (usePosForward, textForwardInfo);
			
			// Switch
			if(Time.time%2<1)
			{
				Rect usePosXbox = new Rect (xPosLabel, yPosLabel, 600, 200);
				GUI.Label (usePosXbox, textXboxPadTopNormal);
			}
			else
			{
				Rect usePosText = new Rect (xPosLabel, yPosLabel, 600, 200);
				GUI.Label (usePosText, textForward2);
			}
			
			
		}
		
		//////////////
		// Tuto Rewind
		//////////////
		if(isTutoRewindDisplayed && clock < 10) // only during display
		{
			// Increment clock (once a frame: OnGUI runs for the layout and the repaint)
			if(Event.current.type == EventType.Repaint)
				clock += Time.deltaTime;

			// Local play / pause
			Rect usePosRewind = new Rect (xPosLabel+150, yPosLabel, 450, 200);
			GUI.Label (usePosRewind, textRewindInfo);
			
			// Switch
			if(Time.time%2<1)
			{
				Rect usePosXbox = new Rect (xPosLabel, yPosLabel, 600, 200);
				GUI.Label (usePosXbox, textXboxPadTopNormal);
			}
			else
			{
				Rect usePosText = new Rect (xPosLabel, yPosLabel, 600, 200);
				GUI.Label (usePosText, textRewind2);
			}
		}
	}
}
