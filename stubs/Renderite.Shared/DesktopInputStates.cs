// Stand-in for the renderer's shared library (Renderite.Shared): the desktop input states (mouse,
// keyboard, window) the renderer reads from its window each frame and hands to the engine with the
// frame start, beside the VR, gamepad and touch states.
using System.Collections.Generic;
using Elements.Core;

namespace Renderite.Shared
{
	public class MouseState
	{
		public bool isActive;
		public bool leftButtonState;
		public bool rightButtonState;
		public bool middleButtonState;
		public bool button4State;
		public bool button5State;
		public float2 desktopPosition;
		public float2 windowPosition;
		public float2 directDelta;
		public float2 scrollWheelDelta;
	}

	public class KeyboardState
	{
		/// <summary>
		/// Text typed since the last frame.
		/// </summary>
		public string typeDelta;
		public HashSet<Key> heldKeys = new HashSet<Key>();
	}

	public class WindowState
	{
		public bool isWindowFocused;
		public int2 windowResolution;
	}
}
