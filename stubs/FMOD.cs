// Stand-in for the FMOD event system (the sound engine, which can't be had here), with what
// SoundManager calls. It reads no sound bank and plays nothing: it keeps, for a run to read, each
// event's name, whether it plays, its volume and its parameters' last values.
using System;
using System.Collections.Generic;

namespace FMOD
{
	public enum RESULT { OK }

	public enum INITFLAGS { NORMAL }

	public enum EVENT_INITFLAGS { NORMAL }

	public enum EVENT_MODE { DEFAULT }

	public static class Event_Factory
	{
		public static RESULT EventSystem_Create(ref EventSystem eventsystem)
		{
			eventsystem = EventSystem.last = new EventSystem();
			return RESULT.OK;
		}
	}

	public class EventSystem
	{
		// The system made last, its loaded file, whether it is released, and its events by name
		public static EventSystem last;
		public string loaded;
		public bool released;
		public readonly Dictionary<string, Event> events = new Dictionary<string, Event>();
		string mediaPath;

		public RESULT init(int maxchannels, INITFLAGS flags, IntPtr extradriverdata, EVENT_INITFLAGS eventflags) => RESULT.OK;

		public RESULT setMediaPath(string path)
		{
			mediaPath = path;
			return RESULT.OK;
		}

		public RESULT load(string name_or_data)
		{
			loaded = mediaPath + name_or_data;
			return RESULT.OK;
		}

		public RESULT getGroup(string name, bool cacheevents, ref EventGroup group)
		{
			group = new EventGroup(this);
			return RESULT.OK;
		}

		public RESULT update() => RESULT.OK;

		public RESULT release()
		{
			foreach (Event playing in events.Values)
				playing.stop();
			released = true;
			return RESULT.OK;
		}
	}

	public class EventGroup
	{
		readonly EventSystem system;

		internal EventGroup(EventSystem system) { this.system = system; }

		public RESULT getEvent(string name, EVENT_MODE mode, ref Event evnt)
		{
			if (!system.events.TryGetValue(name, out evnt))
				system.events[name] = evnt = new Event(name);
			return RESULT.OK;
		}
	}

	public class Event
	{
		public readonly string name;
		public bool playing;
		public float volume = 1.0f;
		public readonly Dictionary<string, EventParameter> parameters = new Dictionary<string, EventParameter>();

		internal Event(string name) { this.name = name; }

		public RESULT start()
		{
			playing = true;
			return RESULT.OK;
		}

		public RESULT stop()
		{
			playing = false;
			return RESULT.OK;
		}

		public RESULT setVolume(float volume)
		{
			this.volume = volume;
			return RESULT.OK;
		}

		public RESULT getParameter(string name, ref EventParameter parameter)
		{
			if (!parameters.TryGetValue(name, out parameter))
				parameters[name] = parameter = new EventParameter();
			return RESULT.OK;
		}
	}

	public class EventParameter
	{
		public float value;

		public RESULT setValue(float value)
		{
			this.value = value;
			return RESULT.OK;
		}
	}
}
