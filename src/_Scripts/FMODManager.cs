/*
 * Forwards Unity's Start, Update and OnDisable callbacks to the static SoundManager.
 */
using UnityEngine;
using FMOD;

public class FMODManager : MonoBehaviour {
	
	void Start (){

		SoundManager.Start();

	}
	
	void Update (){
		SoundManager.Update();
	}
	
	void OnDisable(){
		SoundManager.OnDisable();
	}
	
}
