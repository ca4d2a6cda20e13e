using System;
using System.Collections.Generic;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Devices/Hands")]
public class Hand : InputDevice, IEnumerable<Finger>
{
	public readonly Chirality Chirality;

	public readonly Finger Thumb;
	public readonly Finger Index;
	public readonly Finger Middle;
	public readonly Finger Ring;
	public readonly Finger Pinky;

	public bool IsTracking { get; set; }

	public bool TracksMetacarpals { get; set; }

	/// <summary>
	/// The hand tracking confidence (0-1).
	/// 0 is lost tracking/not tracking.
	/// 1 is fully tracked.
	/// </summary>
	public float Confidence { get; set; }

	/// <summary>
	/// The hand grab strength (0-1).
	/// 0 is no grab.
	/// 1 is full grab.
	/// </summary>
	public float GrabStrength { get; set; }

	/// <summary>
	/// The hand pinch strength (0-1).
	/// 0 is no pinch.
	/// 1 is full pinch.
	/// </summary>
	public float PinchStrength { get; set; }

	/// <summary>
	/// Tracked object for palm positioning.
	/// </summary>
	public TrackedObject Palm { get; set; }

	/// <summary>
	/// Tracked object for wrist positioning.
	/// </summary>
	public TrackedObject Wrist { get; set; }

	/// <summary>
	/// Tracked object for forearm positioning.
	/// </summary>
	public TrackedObject Forearm { get; set; }

	public IEnumerator<Finger> GetEnumerator()
	{
		yield return Thumb;
		yield return Index;
		yield return Middle;
		yield return Ring;
		yield return Pinky;
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

	public Hand(InputInterface input, Chirality chirality, int priority = 0)
	{
		// Registered before the palm, wrist, forearm and fingers are created, so those child
		// devices come after the hand.
		input.RegisterInputDevice(this, chirality + " Hand");

		Chirality = chirality;

		Palm = input.CreateDevice<TrackedObject>("Palm");
		Palm.CorrespondingBodyNode = chirality == Chirality.Left ? BodyNode.LeftPalm : BodyNode.RightPalm;
		Palm.Priority = priority;
		Wrist = input.CreateDevice<TrackedObject>("Wrist");
		Wrist.CorrespondingBodyNode = chirality == Chirality.Left ? BodyNode.LeftHand : BodyNode.RightHand;
		Wrist.Priority = priority;
		Forearm = input.CreateDevice<TrackedObject>("Forearm");
		Forearm.CorrespondingBodyNode = chirality == Chirality.Left ? BodyNode.LeftLowerArm : BodyNode.RightLowerArm;
		Forearm.Priority = priority;

		// Each finger creates and registers its own segments, so the same priority carries through
		// every tracked part of the hand.
		Thumb = new Finger(this, FingerType.Thumb, priority);
		Index = new Finger(this, FingerType.Index, priority);
		Middle = new Finger(this, FingerType.Middle, priority);
		Ring = new Finger(this, FingerType.Ring, priority);
		Pinky = new Finger(this, FingerType.Pinky, priority);

		InputInterface.InitDeviceFields(this);
	}

	/// <summary>
	/// Sets all components of the hand to tracking or not tracking.
	/// </summary>
	/// <param name="tracking">Value to set tracking to</param>
	/// <param name="forceUpdate">If it should force update the hands tracking if it already is that state</param>
	public void SetTracking(bool tracking, bool forceUpdate = false, bool hasForearm = true, bool hasPalm = true)
	{
		// Without forceUpdate, a call that repeats the current state returns early, so changing
		// only hasPalm or hasForearm has no effect.
		if (IsTracking == tracking && !forceUpdate)
		{
			return;
		}

		IsTracking = tracking;

		Wrist.IsTracking = tracking;
		// The palm and forearm are reported as tracking only when the hand tracks and the device
		// provides that part. The wrist always follows the hand.
		Palm.IsTracking = tracking & hasPalm;
		Forearm.IsTracking = tracking & hasForearm;

		foreach (Finger finger in this)
		{
			foreach (FingerSegment segment in finger)
			{
				segment.IsTracking = tracking;
			}
		}
	}

	public void ComputeRotationsFromPositions()
	{
		foreach (Finger item in this)
		{
			item.ComputeRotationsFromPositions();
		}
	}

	public Finger this[FingerType type]
	{
		get
		{
			switch (type)
			{
				case FingerType.Thumb:
					return Thumb;

				case FingerType.Index:
					return Index;

				case FingerType.Middle:
					return Middle;

				case FingerType.Ring:
					return Ring;

				case FingerType.Pinky:
					return Pinky;

				default:
					throw new Exception("Invalid finger type: " + type);
			}
		}
	}

	/// <summary>
	/// The finger type and segment are resolved from the node after its chirality is checked
	/// against this hand, and a mismatch throws ArgumentException.
	/// </summary>
	public FingerSegment this[BodyNode node]
	{
		get
		{
			if (node.GetChirality() != Chirality)
			{
				throw new ArgumentException("Body node has opposite chirality from the hand");
			}
			return this[node.GetFingerType(false)][node.GetFingerSegmentType(false)];
		}
	}
}
