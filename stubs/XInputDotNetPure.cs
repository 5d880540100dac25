// Stand-in for XInputDotNetPure, the Xbox 360 pad library (a device, which can't be had here).
// GamePad.GetState returns the state that the host last set for that pad; a pad never set reads
// not connected, its buttons released and its triggers and sticks at 0.
namespace XInputDotNetPure
{
	public enum PlayerIndex { One, Two, Three, Four }

	// Released first, so that a state never set reads released
	public enum ButtonState { Released, Pressed }

	public struct GamePadButtons
	{
		public ButtonState A, X;
	}

	// 0 to 1
	public struct GamePadTriggers
	{
		public float Left, Right;
	}

	// -1 to 1
	public struct GamePadThumbSticks
	{
		public struct StickValue
		{
			public float X, Y;
		}

		public StickValue Left, Right;
	}

	public struct GamePadState
	{
		public bool IsConnected;
		public GamePadButtons Buttons;
		public GamePadTriggers Triggers;
		public GamePadThumbSticks ThumbSticks;
	}

	public static class GamePad
	{
		static readonly GamePadState[] states = new GamePadState[4];

		public static GamePadState GetState(PlayerIndex playerIndex) => states[(int)playerIndex];

		// Host: the pad's state from now on
		public static void SetState(PlayerIndex playerIndex, GamePadState state) => states[(int)playerIndex] = state;
	}
}
