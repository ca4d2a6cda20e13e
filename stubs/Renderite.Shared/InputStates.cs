// Stand-in for the renderer's shared library (Renderite.Shared): the input device states the renderer
// process reads from the devices it hosts and hands to the engine, the output it takes back (haptics),
// and the enums they use.
using System.Collections.Generic;
using Elements.Core;

namespace Renderite.Shared
{
	public enum HeadOutputDevice
	{
		Headless,
		Screen,
		Screen360,
		StaticCamera,
		StaticCamera360,
		SteamVR
	}

	public static class HeadOutputDeviceExtensions
	{
		public static bool IsVR(this HeadOutputDevice device) => device == HeadOutputDevice.SteamVR;

		public static bool IsCameraMode(this HeadOutputDevice device) => device == HeadOutputDevice.StaticCamera || device == HeadOutputDevice.StaticCamera360;

		/// <summary>
		/// A fixed camera: no user looks through it.
		/// </summary>
		public static bool IsCamera(this HeadOutputDevice device) => device.IsCameraMode();

		/// <summary>
		/// Whether a user on this device speaks: not on a headless instance or a camera.
		/// </summary>
		public static bool HasVoice(this HeadOutputDevice device) => device != HeadOutputDevice.Headless && !device.IsCamera();
	}

	public enum HeadsetConnection
	{
		Unknown,
		Wired,
		AirLink,
		Wireless
	}

	public enum TouchControllerModel
	{
		Unknown,
		TouchV1,
		TouchV2,
		Quest_2
	}

	public enum RectOrientation
	{
		Default,
		CounterClockwise90,
		UpsideDown180,
		Clockwise90
	}

	public enum Key
	{
		None,
		Backspace,
		Tab,
		Return,
		Escape,
		Space,
		Delete,
		Insert,
		Home,
		End,
		PageUp,
		PageDown,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		Alpha0,
		Alpha1,
		Alpha2,
		Alpha3,
		Alpha4,
		Alpha5,
		Alpha6,
		Alpha7,
		Alpha8,
		Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		LeftShift,
		RightShift,
		LeftControl,
		RightControl,
		LeftAlt,
		RightAlt,
		LeftWindows,
		RightWindows,
		Print,
		Pause,
		CapsLock,
		Shift,
		Control,
		Alt
	}

	/// <summary>
	/// Haptic output for one point: pressure, vibration, pain and temperature.
	/// </summary>
	public struct HapticPointState
	{
		public float force;
		public float vibration;
		public float pain;
		public float temperature;
	}

	public class HeadsetState
	{
		public string headsetModel;
		public HeadsetConnection connectionType;
		public bool isTracking;
		public float3 position;
		public floatQ rotation;
		public float batteryLevel;
		public bool batteryCharging;
	}

	public class TrackerState
	{
		public string uniqueId;
		public bool isTracking;
		public float3 position;
		public floatQ rotation;
	}

	public class TrackingReferenceState
	{
		public string uniqueId;
		public bool isTracking;
		public float3 position;
		public floatQ rotation;
	}

	/// <summary>
	/// A tracked hand: the wrist pose and the 24 finger segments in body node order.
	/// </summary>
	public class HandState
	{
		public string uniqueId;
		public Chirality chirality;
		public int priority;
		public bool tracksMetacarpals;
		public bool isDeviceActive;
		public bool isTracking;
		public float3 wristPosition;
		public floatQ wristRotation;
		public List<float3> segmentPositions;
		public List<floatQ> segmentRotations;
	}

	public class ViveHandTrackingInputState
	{
		public bool isTracking;
		public HandState left;
		public HandState right;
	}

	/// <summary>
	/// Common state of a VR controller; each model adds its own inputs.
	/// </summary>
	public abstract class VR_ControllerState
	{
		public string deviceID;
		public string deviceModel;
		public Chirality side;
		public BodyNode bodyNode;
		public bool isTracking;
		public float3 position;
		public floatQ rotation;
		public bool hasBoundHand;
		public float3 handPosition;
		public floatQ handRotation;
		public float batteryLevel;
		public bool batteryCharging;
	}

	public class CosmosControllerState : VR_ControllerState
	{
		public bool vive;
		public bool buttonAX;
		public bool buttonBY;
		public bool bumper;
		public bool gripClick;
		public float2 joystickRaw;
		public bool joystickTouch;
		public bool joystickClick;
		public float trigger;
		public bool triggerTouch;
		public bool triggerClick;
	}

	public class GenericControllerState : VR_ControllerState
	{
		public float strength;
		public float2 axis;
		public bool touchingStrength;
		public bool touchingAxis;
		public bool primary;
		public bool menu;
		public bool grab;
		public bool secondary;
	}

	public class HP_ReverbControllerState : VR_ControllerState
	{
		public bool appMenu;
		public bool buttonXA;
		public bool buttonYB;
		public float grip;
		public bool gripClick;
		public bool gripTouch;
		public float2 joystickRaw;
		public bool joystickClick;
		public float trigger;
		public bool triggerClick;
	}

	public class IndexControllerState : VR_ControllerState
	{
		public float grip;
		public bool gripTouch;
		public bool gripClick;
		public bool buttonA;
		public bool buttonB;
		public bool buttonAtouch;
		public bool buttonBtouch;
		public float trigger;
		public bool triggerTouch;
		public bool triggerClick;
		public float2 joystickRaw;
		public bool joystickTouch;
		public bool joystickClick;
		public float2 touchpad;
		public bool touchpadTouch;
		public bool touchpadPress;
		public float touchpadForce;
	}

	public class PicoNeo2ControllerState : VR_ControllerState
	{
		public bool app;
		public bool buttonXA;
		public bool buttonYB;
		public bool gripClick;
		public float2 joystick;
		public bool joystickTouch;
		public bool joystickClick;
		public float trigger;
		public bool triggerClick;
	}

	public class TouchControllerState : VR_ControllerState
	{
		public bool start;
		public bool buttonYB;
		public bool buttonXA;
		public bool buttonYB_touch;
		public bool buttonXA_touch;
		public bool thumbrestTouch;
		public float grip;
		public bool gripClick;
		public float2 joystickRaw;
		public bool joystickTouch;
		public bool joystickClick;
		public float trigger;
		public bool triggerTouch;
		public bool triggerClick;
	}

	public class ViveControllerState : VR_ControllerState
	{
		public bool app;
		public bool grip;
		public float2 touchpad;
		public bool touchpadTouch;
		public bool touchpadClick;
		public float trigger;
		public bool triggerHair;
		public bool triggerClick;
	}

	public class WindowsMR_ControllerState : VR_ControllerState
	{
		public bool app;
		public bool grip;
		public float2 joystickRaw;
		public float2 touchpad;
		public bool touchpadTouch;
		public bool touchpadClick;
		public float trigger;
		public bool triggerHair;
		public bool triggerClick;
	}

	/// <summary>
	/// Everything the renderer reads from the VR runtime in one frame.
	/// </summary>
	public class VR_InputsState
	{
		public bool dashboardOpen;
		public bool userPresentInHeadset;
		public HeadsetState headsetState;
		public List<VR_ControllerState> controllers;
		public List<TrackerState> trackers;
		public List<TrackingReferenceState> trackingReferences;
		public List<HandState> hands;
		public ViveHandTrackingInputState viveHandTracking;
	}

	public class VR_ControllerOutputState
	{
		public Chirality side;
		public double vibrateTime;
		public HapticPointState hapticState;
	}

	public class VR_OutputState
	{
		public VR_ControllerOutputState leftController;
		public VR_ControllerOutputState rightController;
		public bool useViveHandTracking;
	}

	/// <summary>
	/// What the engine hands the renderer for the devices it hosts.
	/// </summary>
	public class OutputState
	{
		public VR_OutputState vr;
	}

	public class GamepadState
	{
		public string displayName;
		public float2 leftThumbstick;
		public bool leftThumbstickClick;
		public float2 rightThumbstick;
		public bool rightThumbstickClick;
		public bool dPadUp;
		public bool dPadRight;
		public bool dPadDown;
		public bool dPadLeft;
		public float leftTrigger;
		public float rightTrigger;
		public bool leftBumper;
		public bool rightBumper;
		public bool start;
		public bool menu;
		public bool a;
		public bool b;
		public bool x;
		public bool y;
		public bool paddle0;
		public bool paddle1;
		public bool paddle2;
		public bool paddle3;
	}

	public class DisplayState
	{
		public int displayIndex;
		public ulong monitorHandle;
		public int2 resolution;
		public double refreshRate;
		public RectOrientation orientation;
		public float2 dpi;
		public int2 offset;
		public bool isPrimary;
	}

	public class TouchState
	{
		public int touchId;
		public float2 position;
		public bool isPressing;
		public float pressure;
	}

	/// <summary>
	/// The renderer's timings and counts for the last frames.
	/// </summary>
	public class PerformanceState
	{
		public float fps;
		public float immediateFPS;
		public float externalUpdateTime;
		public float renderTime;
		public int renderedFramesSinceLast;
		public float frameBeginToSubmitTime;
		public float frameProcessedToNextBeginTime;
		public float integrationProcessingTime;
		public float extraParticleProcessingTime;
		public int processedAssetIntegratorTasks;
		public int integrationHighPriorityTasks;
		public int integrationTasks;
		public int integrationRenderTasks;
		public int integrationParticleTasks;
		public int processingHandleWaits;
		public float frameUpdateHandleTime;
	}
}
