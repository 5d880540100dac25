using UnityEngine;

//-----------------------------------------------
// NoiseEffect (script of the Main Camera)
// Notes: Noise while the time is paused,
// the noise itself is drawn by the renderer
//-----------------------------------------------
public class NoiseEffect : MonoBehaviour {
	
	// Size of the grain, set to 2 by TimeMaster on floor 2
	public static float grainSize;
	
	// Sent by TimeMaster : 1 on (pause), 0 off
	void EnableDisableNoiseEffect(int enable)
	{
		enabled = (enable == 1);
	}
}
