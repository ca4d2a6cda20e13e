using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Devices/Fingers")]
public class FingerSegment : TrackedObject
{
	/// <summary>
	/// Corresponding finger.
	/// </summary>
	public Finger Finger { get; private set; }

	/// <summary>
	/// The segment number.
	/// </summary>
	public FingerSegmentType SegmentType { get; private set; }

	/// <summary>
	/// The previous segment of this finger in hierarchy, if any.
	/// This is the segment closer toward the wrist.
	/// </summary>
	public FingerSegment PreviousSegment
	{
		get
		{
			// A thumb's distal segment links back to the proximal one because the thumb has no
			// intermediate. Metacarpal has no previous segment and gets null.
			return SegmentType switch
			{
				FingerSegmentType.Proximal => Finger[FingerSegmentType.Metacarpal],
				FingerSegmentType.Intermediate => Finger[FingerSegmentType.Proximal],
				FingerSegmentType.Distal => Finger[Finger.FingerType == FingerType.Thumb ? FingerSegmentType.Proximal : FingerSegmentType.Intermediate],
				FingerSegmentType.Tip => Finger[FingerSegmentType.Distal],
				_ => null,
			};
		}
	}

	/// <summary>
	/// The next segment of this finger in hierarchy, if any.
	/// This is the segment closer toward the tip.
	/// </summary>
	public FingerSegment NextSegment
	{
		get
		{
			// Mirrors PreviousSegment. A thumb's proximal links forward to distal, and the tip has
			// no next segment, so it gets null.
			return SegmentType switch
			{
				FingerSegmentType.Metacarpal => Finger[FingerSegmentType.Proximal],
				FingerSegmentType.Proximal => Finger[Finger.FingerType == FingerType.Thumb ? FingerSegmentType.Distal : FingerSegmentType.Intermediate],
				FingerSegmentType.Intermediate => Finger[FingerSegmentType.Distal],
				FingerSegmentType.Distal => Finger[FingerSegmentType.Tip],
				_ => null,
			};
		}
	}

	/// <summary>
	/// The hand this finger belongs to.
	/// </summary>
	public Hand Hand => Finger.Hand;

	/// <summary>
	/// The width of the finger related to this segment.
	/// </summary>
	public float Width { get; set; }

	/// <summary>
	/// Points the segment at the next one, keeping the wrist's up; the tip, with no next segment,
	/// takes the rotation of the one before it.
	/// </summary>
	public void ComputeRotationFromPosition()
	{
		FingerSegment next = NextSegment;
		RawRotation = next == null ? PreviousSegment.RawRotation : floatQ.LookRotation((next.RawPosition - RawPosition).Normalized, Hand.Wrist.RawRotation * float3.Up);
	}

	public FingerSegment(Finger finger, FingerSegmentType segmentType, int priority)
	{
		Priority = priority;
		Finger = finger;
		SegmentType = segmentType;
		// The default width is 0.01 until the device sets a measured value.
		Width = 0.01f;

		// Finger and Hand must be assigned first, because both the body node and registration read
		// them. Registration uses the body node name as the device name.
		CorrespondingBodyNode = finger.FingerType.ComposeFinger(segmentType, Hand.Chirality);
		InputInterface.InitDeviceFields(this);

		Hand.Input.RegisterInputDevice(this, CorrespondingBodyNode.ToString());
	}
}
