/*
 * Wraps an FMOD Designer event system in static state shared by the whole game. Start creates and
 * initialises the system, loads the project file, and fetches every event and parameter from the
 * streamsound2/various group. It then starts the pitch event at 0.5 and the first ambience. After
 * that, Update must run every frame for FMOD to advance, the Start, Stop and volume helpers play
 * individual events, and OnDisable releases the system.
 */
using UnityEngine;

public static class SoundManager 
{
	// LES EVENTS

	private static FMOD.EventSystem eventsystem;

	private static FMOD.EventGroup eventgroup;

	private static FMOD.RESULT result;

	private static FMOD.Event pitch;

	private static FMOD.Event element1;
	private static FMOD.Event element2;
	private static FMOD.Event element3;

	private static FMOD.Event play;
	private static FMOD.Event pause;
	private static FMOD.Event forward;
	private static FMOD.Event rewind;

	private static FMOD.Event interrupteur;
	private static FMOD.Event respawn;
	private static FMOD.Event saut;
	private static FMOD.Event teleportation;
	private static FMOD.Event endLevel;


	private static FMOD.EventParameter _parameterPitch;
	private static FMOD.EventParameter _parameterForward;
	private static FMOD.EventParameter _parameterRewind;



	public static void Start()
	{

		result = FMOD.Event_Factory.EventSystem_Create(ref eventsystem);
		ERRCHECK(result);

		// Allows up to 64 virtual channels with default FMOD and event flags. The zero pointer
		// passes no extra driver data.
		result = eventsystem.init(64, FMOD.INITFLAGS.NORMAL, System.IntPtr.Zero, FMOD.EVENT_INITFLAGS.NORMAL);
		ERRCHECK(result);

		// This is a relative media path, so the .fev file loaded next and its sound data are
		// looked up under this folder.
		result = eventsystem.setMediaPath("Assets/Stream Assets/Sounds/");
		ERRCHECK(result);

		result = eventsystem.load("streamsound2.fev");
		ERRCHECK(result);

		//through the event give us the event group
		result = eventsystem.getGroup("streamsound2/various" , false , ref eventgroup);

		result = eventgroup.getEvent("pitch" , FMOD.EVENT_MODE.DEFAULT , ref pitch);

		result = eventgroup.getEvent("ambiance/element1" , FMOD.EVENT_MODE.DEFAULT , ref element1);
		result = eventgroup.getEvent("ambiance/element2" , FMOD.EVENT_MODE.DEFAULT , ref element2);

		result = eventgroup.getEvent("ambiance/element3" , FMOD.EVENT_MODE.DEFAULT , ref element3);


		result = eventgroup.getEvent("feedbacks/play" , FMOD.EVENT_MODE.DEFAULT , ref play);
		result = eventgroup.getEvent("feedbacks/pause" , FMOD.EVENT_MODE.DEFAULT , ref pause);
		result = eventgroup.getEvent("feedbacks/forward" , FMOD.EVENT_MODE.DEFAULT , ref forward);
		result = eventgroup.getEvent("feedbacks/rewind" , FMOD.EVENT_MODE.DEFAULT , ref rewind);

		result = eventgroup.getEvent("feedbacks/int_blanc_noir" , FMOD.EVENT_MODE.DEFAULT , ref interrupteur);
		result = eventgroup.getEvent("feedbacks/respawn" , FMOD.EVENT_MODE.DEFAULT , ref respawn);
		result = eventgroup.getEvent("fin_de_niveau/fin_de_niveau" , FMOD.EVENT_MODE.DEFAULT , ref endLevel);
		result = eventgroup.getEvent("feedbacks/teleportation" , FMOD.EVENT_MODE.DEFAULT , ref teleportation);
		result = eventgroup.getEvent("feedbacks/saut" , FMOD.EVENT_MODE.DEFAULT , ref saut);

		//through the event give us the parameter

		result = pitch.getParameter("vitesse_pitch" , ref _parameterPitch);
		result = forward.getParameter("tremblements" , ref _parameterForward);
		result = rewind.getParameter("tremblements_rewind" , ref _parameterRewind);
		// Starts the pitch event at 0.5. For trigger values from 0 to 1, that lies between the
		// rewind range (0 to 0.25) and the forward range (0.75 to 1) that HandlingActions
		// produces.
		StartPitch(0.5f);
		result = element1.start();



	}

	public static void OnDisable() {

		// Release
		result = eventsystem.release();

	}

	private static void ERRCHECK(FMOD.RESULT result){

	}

	public static void Update()
	{
		// Update our system
		eventsystem.update();

	}

	/// <summary>
	/// Sets the speed parameter before starting the event so the new value applies. It is called
	/// once at load and again on every rewind or forward action.
	/// </summary>
	public static void StartPitch(float value){
		_parameterPitch.setValue(value);
		pitch.start();
	}

	/// <summary>
	/// A negative time stops element1, but the volume is still set afterwards with that same value.
	/// </summary>
	public static void DecreaseVolumeElement1(float time){
		if (time < 0) {
			element1.stop();
				}

		element1.setVolume(time);
	}

	public static void DecreaseVolumeElement2(float time){
		if (time < 0) {
			element2.stop();
		}
		
		element2.setVolume(time);
	}

	public static void StopElement1() {
		element1.stop();
	}

	public static void IncreaseVolumeElement2(float time){

		element2.setVolume(time);
	}

	public static void IncreaseVolumeElement3(float time){
		
		element3.setVolume(time);
	}

	public static void StartElement2() {
		element2.start();
	}

	public static void StopElement2() {
		element2.stop();
	}

	public static void StartElement3() {
		element3.start();
	}
	
	public static void StopElement3() {
		element3.stop();
	}



	/// <summary>
	/// Chooses rewind or forward feedback by whichever counter is larger, so equal counters trigger
	/// neither and the two branches never run together. Rewind example: LT 0.5 gives pitch 0.25 -
	/// 0.125 = 0.125, and rewindPressed 1.39 gives step 0.5; above 2 the step stays at 0.72.
	/// Forward example: RT 1 gives pitch 1.0, forwardPressed 1 gives a step of about 0.141, and
	/// from 1.555 upward the step is 0.24.
	/// </summary>
	public static void HandlingActions(float LT, float RT, bool special, float forwardPressed, float rewindPressed) {

		if(LT > 0 && rewindPressed > forwardPressed){
			float value = 0.25f;
			value -= LT/4;
			StartPitch(value);
			float step = 0f;
			if(rewindPressed <= 2){
				step = rewindPressed/2.78f;
			}else{
				step = 0.72f;
			}
			StartRewind(step);
		}
		if(RT > 0 && rewindPressed < forwardPressed){
			float value = RT/4;
			value += 0.75f;
			StartPitch(value);
			float step = 0f;
			if(forwardPressed < 1.555f){
				step = forwardPressed/7.07f;
			}else{
				step = 0.24f;
			}
			StartForward(step);
		}

	}

	public static void StartPlay() {
		play.start();
	}
	
	public static void StopPlay() {
		play.stop();
	}
	
	public static void StartPause() {
		pause.start();
	}
	
	public static void StopPause() {
		pause.stop();
	}
	
	public static void StartRewind(float value) {
		_parameterRewind.setValue(value);
		rewind.start();
	}

	public static void StopRewind() {
		rewind.stop();
	}
	
	public static void StartForward(float value) {
		_parameterForward.setValue(value);
		forward.start();
	}

	/// <summary>
	/// Mutes the forward event without stopping it. StopForward restores volume 1 so the next
	/// StartForward can be heard.
	/// </summary>
	public static void SetVolumeForwardToZero() {
		forward.setVolume(0f);
	}

	public static void StopForward() {
		forward.stop();
		forward.setVolume(1f);
	}

	public static void StartInterrupteur() {
		interrupteur.start();
	}
	
	public static void StartRespawn() {
		respawn.start();
	}

	public static void StartEndLevel() {
		endLevel.start();
	}

	public static void StopEndLevel() {
		endLevel.stop();
	}

	
	public static void StartTeleportation() {
		teleportation.start();
	}
	
	public static void StartSaut() {
		saut.start();
	}


	public static void StartPlatformeLaterale() {

	}

	public static void StopPlateformeLaterale() {

	}

}
