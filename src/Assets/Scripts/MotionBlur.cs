using UnityEngine;

//-----------------------------------------------
// MotionBlur (script of the Main Camera)
// Notes: Blur while the time is rewound or forwarded,
// the blur itself is drawn by the renderer
//-----------------------------------------------
public class MotionBlur : MonoBehaviour {
	
	// Depth of the trigger LT or RT, written by TimeMaster
	public static float _enfoncementGachette;
	
	// Sent by TimeMaster : 1 on (rewind, forward), 0 off (pause, play)
	void EnableDisableMotionBlurScript(int enable)
	{
		enabled = (enable == 1);
	}
}
