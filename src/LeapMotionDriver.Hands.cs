using Elements.Core;
using Leap;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class LeapMotionDriver
{
	/// <summary>
	/// Where the sensor sits relative to the head, in the sensor's millimetres; added to every
	/// point before it is scaled.
	/// </summary>
	public float3 ActualLeapOffset { get; set; }

	/// <summary>
	/// Marks the hand tracked and places its fingers (the sensor lists them thumb to pinky). The
	/// sensor gives no wrist pose here, so the joints are placed in head space; when another device
	/// tracks that hand, it keeps the wrist and only the fingers come from the sensor.
	/// </summary>
	private void UpdateHand(Hand hand, Leap.Hand leapHand, ITrackedDevice under)
	{
		wristMatrix = matrix;
		wristRotation = rotation;
		hand.Confidence = leapHand.Confidence;
		hand.SetTracking(true, hasForearm: false, hasPalm: false);
		hand.Wrist.IsTracking = under == null;
		for (int i = 0; i < leapHand.Fingers.Count && i <= (int)FingerType.Pinky; i++)
		{
			UpdateFinger(hand[(FingerType)i], leapHand.Fingers[i]);
		}
	}

	/// <summary>
	/// A sensor rotation in head space: mirrored on X like the points (see the matrices built in
	/// UpdateInputs), then turned by the finger compensation.
	/// </summary>
	public floatQ Transform(LeapQuaternion rot, bool isUnderWrist)
	{
		floatQ mirrored = new floatQ(rot.x, -rot.y, -rot.z, rot.w);
		return (isUnderWrist ? wristRotation : rotation) * mirrored * _fingerCompensation;
	}
}
