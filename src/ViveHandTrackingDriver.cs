/*
 * Turns per-frame hand-tracking state, given in head space, into the two Hand devices. The
 * constructor subscribes to settings changes, and UpdateInputs creates the hands on the first
 * frame where tracking is both enabled and active. Each frame, UpdateInputs rebuilds the head
 * matrix, and UpdateHand then uses it to set wristMatrix and wristRotation for Transform. Because
 * of this, those fields only hold values for the hand currently being updated.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class ViveHandTrackingDriver
{
	public float3 RotationOffset = new float3(0, 0, 0);
	/// <summary>
	/// Fraction of the wrist-to-proximal distance used to place a synthesized metacarpal. For
	/// example, a proximal joint at (0,0,0.05) in wrist space gives a metacarpal at (0,0,0.03).
	/// </summary>
	public float MetacarpalLerp = 0.6f;

	private ViveHandTrackingSettings _settings;

	private InputInterface inputInterface;

	private bool registered;

	private float4x4 matrix;

	private floatQ rotation;

	private float4x4 wristMatrix;

	private floatQ wristRotation;

	public static int PRIORITY => 10;

	public Hand LeftHand { get; private set; }

	public Hand RightHand { get; private set; }

	public bool TrackingEnabled => _settings?.ViveHandTrackingEnabled.Value ?? false;

	public bool IsDeviceActive => registered && TrackingEnabled;

	/// <summary>
	/// TrackingEnabled stays false until the settings callback has supplied a component.
	/// </summary>
	public ViveHandTrackingDriver(InputInterface inputInterface)
	{
		this.inputInterface = inputInterface;
		Settings.RegisterComponentChanges<ViveHandTrackingSettings>(OnSettingsChanged);
	}

	private void OnSettingsChanged(ViveHandTrackingSettings settings)
	{
		_settings = settings;
	}

	public void UpdateInputs(ViveHandTrackingInputState state, float deltaTime)
	{
		// A null state leaves the hands exactly as they were; they are not marked untracked.
		if (state is null)
		{
			return;
		}

		if (!registered)
		{
			// Wait for settings to be enabled by the user
			if (!TrackingEnabled)
			{
				return;
			}
			// Wait for tracking to be active
			if (!state.isTracking)
			{
				return;
			}

			UniLog.Log("Registering Vive Finger Tracking");

			LeftHand = new Hand(inputInterface, Chirality.Left, PRIORITY);
			RightHand = new Hand(inputInterface, Chirality.Right, PRIORITY);

			LeftHand.SetTracking(false, forceUpdate: true);
			RightHand.SetTracking(false, forceUpdate: true);

			registered = true;
		}

		if (!registered)
		{
			return;
		}

		ITrackedDevice head = inputInterface.GetBodyNode(BodyNode.Head);

		ITrackedDevice underLeft = null;
		ITrackedDevice underRight = null;

		// For each hand, this picks the highest-priority tracked device on that body node, other
		// than this driver's own wrist. Because the comparison is strict, a tie keeps the device
		// found first.
		for (int i = 0; i < inputInterface.InputDeviceCount; i++)
		{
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


		// Make a matrix from the tracked head position and rotation, and rotation offset
		var offsetRotation = floatQ.Euler(RotationOffset);
		var offsetRotationInv = offsetRotation.Inverted;

		floatQ targetRotation = head.Rotation;
		var targetPosition = head.Position;

		
		// With the default zero offset, matrix is just the head pose at unit scale, and rotation
		// equals the head rotation.
		floatQ targetRotationComp = floatQ.Multiply(targetRotation, offsetRotation);
		matrix = float4x4.Transform(targetPosition, targetRotationComp, float3.One);
		rotation = floatQ.Multiply(targetRotation, offsetRotationInv);

		// When tracking is disabled, passing null makes UpdateHand mark the hand as untracked.
		UpdateHand(LeftHand, TrackingEnabled ? state.left : null, underLeft);
		UpdateHand(RightHand, TrackingEnabled ? state.right : null, underRight);
	}

	/// <summary>
	/// Places the hand from the runtime's state (head space): the wrist in tracking space, unless
	/// another tracked device holds that hand, and the finger segments in wrist space. Without
	/// tracked metacarpals, each finger's metacarpal lies MetacarpalLerp of the way from the wrist
	/// to its proximal joint.
	/// </summary>
	private void UpdateHand(Hand hand, HandState state, ITrackedDevice underDevice)
	{
		if (state == null || !state.isTracking)
		{
			hand.SetTracking(false);
			return;
		}
		hand.SetTracking(true, hasForearm: false, hasPalm: false);
		hand.TracksMetacarpals = state.tracksMetacarpals;
		float3 wristPosition = matrix.TransformPoint3x4(state.wristPosition);
		floatQ wristRot = rotation * state.wristRotation;
		// If another device holds this hand, the wrist still gets a pose but reports itself as not
		// tracking.
		hand.Wrist.IsTracking = underDevice == null;
		hand.Wrist.RawPosition = wristPosition;
		hand.Wrist.RawRotation = wristRot;
		// Maps head-space points into this wrist's space. It has to be set before the segment
		// loop, because Transform defaults to using it.
		wristMatrix = float4x4.Transform(wristPosition, wristRot, float3.One).Inverse * matrix;
		wristRotation = wristRot.Inverted * rotation;
		// The loop walks the left-side node range, and GetSide maps each node onto this hand's
		// side. The index is an offset into state arrays, which are assumed to run from the thumb
		// metacarpal to the pinky tip.
		for (BodyNode node = BodyNode.LeftThumb_Metacarpal; node <= BodyNode.LeftPinky_Tip; node++)
		{
			int index = node - BodyNode.LeftThumb_Metacarpal;
			FingerSegment segment = hand[node.GetSide(hand.Chirality)];
			segment.RawPosition = Transform(state.segmentPositions[index]);
			segment.RawRotation = wristRotation * state.segmentRotations[index];
		}
		if (!state.tracksMetacarpals)
		{
			foreach (Finger finger in hand)
			{
				if (finger.FingerType != FingerType.Thumb)
				{
					// The wrist sits at the origin in wrist space, so this lerp runs from the
					// wrist to the proximal joint. Thumbs are skipped.
					finger.Metacarpal.RawPosition = float3.Zero.Lerp(finger.Proximal.RawPosition, MetacarpalLerp);
					finger.Metacarpal.RawRotation = finger.Proximal.RawRotation;
				}
			}
		}
	}

	public float3 Transform(in float3 pos, bool isUnderWrist = true)
	{
		// Passing false returns a tracking-space position instead of a wrist-space one.
		return isUnderWrist ? wristMatrix.TransformPoint3x4(pos) : matrix.TransformPoint3x4(pos);
	}
}
