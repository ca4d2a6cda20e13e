using FenrefenEngine.ProtoFlux;
using Leap;
using Renderite.Shared;
using System;
using Elements.Core;

namespace FenrefenEngine;

public partial class LeapMotionDriver : IInputDriver, IInputDevice, IDisposable
{
	/// <summary>
	/// Leap reports millimetres; this converts them to metres, so 250 mm becomes 0.25.
	/// </summary>
	public const float LEAP_SCALE = 0.001f;

	/// <summary>
	/// Euler angles in degrees that turn the sensor's axes into head space. Its inverse is what
	/// gives the hand rotation in UpdateInputs.
	/// </summary>
	public float3 RotationOffset = new float3(90f, 0f, 0f);

	private InputInterface inputInterface;

	private Controller leap;

	private Frame frame;

	private bool registered;

	private LeapMotionSettings _settings;

	private float4x4 matrix;

	private floatQ rotation;

	private float4x4 wristMatrix;

	private floatQ wristRotation;

	private int _lastLeftHand;

	private int _lastRightHand;

	/// <summary>
	/// Both compensations are the same rotation, a look along forward with down as up. They are
	/// static and shared by every instance.
	/// </summary>
	private static floatQ _wristCompensation = floatQ.LookRotation(float3.Forward, float3.Down);

	private static floatQ _fingerCompensation = floatQ.LookRotation(float3.Forward, float3.Down);

	/// <summary>
	/// Both hand drivers register their hands with priority 10. The wrist search in UpdateInputs
	/// only replaces a device when another has a strictly higher priority.
	/// </summary>
	public static int PRIORITY => 10;

	public static bool IsSupported(Engine engine)
	{
		if (engine.Platform != Platform.Windows)
		{
			return false;
		}

		return true;
	}

	public Hand LeftHand { get; private set; }

	public Hand RightHand { get; private set; }

	public int DeviceIndex { get; set; }

	public string Name { get; set; }

	public int UpdateOrder => 100;

	public int PropertyCount => 0;

	public bool LeapEnabled => _settings?.LeapMotionEnabled.Value ?? false;

	public bool IsDeviceActive => registered && LeapEnabled;

	public void CollectDeviceInfos(DataTreeList list)
	{
		if (registered)
		{
			DataTreeDictionary dataTreeDictionary = new DataTreeDictionary();
			dataTreeDictionary.Add("Name", "Leap Motion");
			dataTreeDictionary.Add("Type", "Finger Tracking");
			// Only the first connected device is reported. With none attached the model reads
			// "Unknown".
			dataTreeDictionary.Add("Model", leap.Devices.Count > 0 ? leap.Devices[0].Type.ToString() : "Unknown");
			list.Add(dataTreeDictionary);
		}
	}

	public void Initialize(InputInterface input, int index, string name)
	{
		DeviceIndex = index;
		Name = name;
	}

	public void RegisterInputs(InputInterface inputInterface)
	{
		this.inputInterface = inputInterface;

		leap = new Controller();

		// Tells the Leap service that the sensor is mounted on a headset rather than lying on a
		// desk.
		leap.SetPolicy(Controller.PolicyFlag.POLICY_OPTIMIZE_HMD);

		// _settings stays null until the first change arrives. Until then LeapEnabled is false and
		// no frames are read.
		Settings.RegisterComponentChanges<LeapMotionSettings>(OnSettingsChanged);
	}

	private void OnSettingsChanged(LeapMotionSettings settings)
	{
		_settings = settings;
	}

	public void UpdateInputs(float deltaTime)
	{

		// Evaluate if a leap device is connected
		if (!registered && leap.IsServiceConnected && inputInterface.GetBodyNode(BodyNode.Head).IsTracking)
		{
			UniLog.Log("Registering Leap");

			inputInterface.RegisterInputDevice(this, "Settings.LeapMotion.Name");

			frame = new Frame();

			LeftHand = new Hand(inputInterface, Chirality.Left, PRIORITY);
			RightHand = new Hand(inputInterface, Chirality.Right, PRIORITY);

			// The hands start out untracked (forced, so every part is marked) until a frame
			// supplies a hand.
			LeftHand.SetTracking(false, forceUpdate: true);
			RightHand.SetTracking(false, forceUpdate: true);

			registered = true;
		}

		if (!registered)
		{
			return;
		}

		var head = inputInterface.GetBodyNode(BodyNode.Head);

		ITrackedDevice underLeft = null;
		ITrackedDevice underRight = null;

		for (int i = 0; i < inputInterface.InputDeviceCount; i++)
		{
			// This picks the highest-priority tracked device on each hand, other than this
			// driver's own wrist, to act as the parent for the joints. On equal priority the first
			// one found is kept.
			if (inputInterface.GetDevice(i) is not ITrackedDevice dev) continue;
			if (!dev.IsTracking) continue;

			if (dev.CorrespondingBodyNode == BodyNode.LeftHand && dev != LeftHand.Wrist)
			{
				if (underLeft == null || dev.Priority > underLeft.Priority)
				{
					underLeft = dev;
				}
			}

			if (dev.CorrespondingBodyNode == BodyNode.RightHand && dev != RightHand.Wrist)
			{
				if (underRight == null || dev.Priority > underRight.Priority)
				{
					underRight = dev;
				}
			}
		}

		var offsetRotation = floatQ.Euler(RotationOffset);
		var offsetRotationInv = offsetRotation.Inverted;

		floatQ targetRotation = head.Rotation;
		var targetPosition = head.Position;

		floatQ targetRotationComp = floatQ.Multiply(targetRotation, offsetRotation);
		// X is negated to turn Leap's axes into the engine's handedness while also scaling
		// millimetres to metres. A point at (10, 20, 30) mm comes out as (-0.01, 0.02, 0.03) m
		// before rotation and translation.
		float3 scaleMult = new float3(-LEAP_SCALE, LEAP_SCALE, LEAP_SCALE);
		matrix = float4x4.Transform(targetPosition, targetRotationComp, scaleMult);
		rotation = floatQ.Multiply(targetRotation, offsetRotationInv);

		// Update tracking data
		if (LeapEnabled)
		{
			// This fills the reused frame with the newest data; history index 0 means the current
			// frame.
			leap.Frame(frame, 0);
		}

		var lHand = null as Leap.Hand;
		var rHand = null as Leap.Hand;

		// There's something fucky with Leap Motion sometimes where it gives you two hands and then it never switches
		// depending on which hand it decides is that hand (it likes to flip) your hand will be doing absolute bonkers
		// gotta remember the last one and be sticky about it until the confidence of it vanishes and then we'll assume
		// the lost one has come back and we should probably catch on to the change in id.

		if (LeapEnabled)
		{
			for (var i = 0; i < frame.Hands.Count; i++)
			{
				var lHandX = frame.Hands[i];

				ref var to = ref lHandX.IsLeft ? ref lHand : ref rHand;
				var lastId = lHandX.IsLeft ? _lastLeftHand : _lastRightHand;
				// A later hand of the same side wins if the current pick does not carry last
				// frame's id, or if its confidence is below 75% of the newcomer's. For example,
				// confidence 0.5 against 0.8 is replaced, because 0.5 < 0.6.
				if (to == null || to.Id != lastId || to.Confidence < lHandX.Confidence * 0.75f)
				{
					if (lHandX.IsLeft)
					{
						lHand = lHandX;
					}
					else
					{
						rHand = lHandX;
					}
				}
			}
		}

		if (lHand is not null)
		{
			// The chosen id is stored so the next frame stays with the same hand.
			_lastLeftHand = lHand.Id;
			UpdateHand(LeftHand, lHand, underLeft);
		}
		else
		{
			// With no hand of this side in the frame, or Leap disabled, the hand is marked
			// untracked.
			LeftHand.SetTracking(false, false);
		}

		if (rHand is not null)
		{
			_lastRightHand = rHand.Id;
			UpdateHand(RightHand, rHand, underRight);
		}
		else
		{
			RightHand.SetTracking(false, false);
		}
	}


	private void UpdateFinger(Finger finger, Leap.Finger leapFinger)
	{
		for (int i = 0; i < leapFinger.bones.Length; i++)
		{
			FingerSegment segment;
			var bone = leapFinger.bones[i];
			switch (bone.Type)
			{
				case Leap.Bone.BoneType.TYPE_METACARPAL:
					// Don't map Thumb.metacarpal from Leap because it's a fake bone
					if (finger.FingerType == FingerType.Thumb)
					{
						// The thumb's Leap bones are shifted down one slot: proximal becomes
						// Metacarpal, and intermediate becomes Proximal.
						continue;
					}
					segment = finger.Metacarpal;
					break;
				case Leap.Bone.BoneType.TYPE_PROXIMAL:
					if (finger.FingerType == FingerType.Thumb)
					{
						segment = finger.Metacarpal;
					}
					else
					{
						segment = finger.Proximal;
					}
					break;
				case Leap.Bone.BoneType.TYPE_INTERMEDIATE:
					if (finger.FingerType == FingerType.Thumb)
					{
						segment = finger.Proximal;
					}
					else
					{
						segment = finger.Intermediate;
					}
					break;
				case Leap.Bone.BoneType.TYPE_DISTAL:
					segment = finger.Distal;
					break;
				default:
					continue;
			}
			// Each segment is placed at the joint at the start of its bone, in wrist space.
			segment.RawPosition = Transform(bone.PrevJoint, true);
			segment.RawRotation = Transform(bone.Rotation, true);
			segment.Width = Transform(bone.Width);
		}
		finger.Tip.RawPosition = Transform(leapFinger.TipPosition, true);
		// i know this can cause some very funky angles in the UI
		// but ok look 
		// here's the thing i have spent an entire fucking day trying to
		// solve this stupid problem 
		// rotating the TIP joint which is RIGHT next to the distal
		// because FUCK you why are all the rotations wonky??
		// the solution (well the least fucking shitty one) is to
		// COPY the fucking distal's transform the old fashioned way 
		// you BASTARD leap motion
		finger.Tip.RawRotation = finger.Distal.RawRotation;
		// The width is converted from millimetres the same way as bone widths.
		finger.Tip.Width = Transform(leapFinger.Width);
	}


	public float Transform(float size)
	{
		// Same scale as LEAP_SCALE, so 18 mm becomes 0.018 m.
		return size * LEAP_SCALE;
	}

	public float3 Transform(Vector pos, bool isUnderWrist)
	{
		// The offset is added in raw Leap millimetres, before the scale in either matrix is
		// applied.
		var t = new float3(pos.x + ActualLeapOffset.x, pos.y + ActualLeapOffset.y, pos.z + ActualLeapOffset.z);

		return isUnderWrist ? wristMatrix.TransformPoint3x4(t) : matrix.TransformPoint3x4(t);
	}


	public void Dispose()
	{
		// After this the driver cannot be used again, because UpdateInputs would dereference a
		// null controller.
		leap.StopConnection();
		leap.Dispose();
		leap = null;
	}

	public T GetProperty<T>(int index) where T : ControllerProperty
	{
		throw new System.NotSupportedException();
	}

	public T GetProperty<T>(string name) where T : ControllerProperty
	{
		throw new System.NotSupportedException();
	}

	public void RegisterProperty(ControllerProperty property)
	{
		throw new System.NotSupportedException();
	}

}
