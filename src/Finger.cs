/*
 * Groups one finger's tracked segments, building them in wrist-to-tip order and exposing them by
 * segment type or by enumeration, so that per-finger work such as rotation computation can walk
 * them. A thumb has no intermediate segment. Its Intermediate field stays null, the enumerator
 * skips it, and the indexer hands back that null.
 */
using System.Collections.Generic;
using Renderite.Shared;

namespace FenrefenEngine;

public class Finger : IEnumerable<FingerSegment>
{
	/// <summary>
	/// Corresponding hand device.
	/// </summary>
	public readonly Hand Hand;

	/// <summary>
	/// Type of this finger.
	/// </summary>
	public readonly FingerType FingerType;

	/// <summary>
	/// Metacarpal segment.
	/// </summary>
	public readonly FingerSegment Metacarpal;

	/// <summary>
	/// Proximal segment.
	/// </summary>
	public readonly FingerSegment Proximal;

	/// <summary>
	/// Intermediate segment.
	/// </summary>
	public readonly FingerSegment Intermediate;

	/// <summary>
	/// Distal segment.
	/// </summary>
	public readonly FingerSegment Distal;

	/// <summary>
	/// Finger tip.
	/// </summary>
	public readonly FingerSegment Tip;

	/// <summary>
	/// Maps a segment type to its field. For a thumb, asking for Intermediate returns null rather
	/// than throwing, so FingerSegment's neighbour lookups choose Proximal or Distal themselves for
	/// thumbs.
	/// </summary>
	public FingerSegment this[FingerSegmentType segmentType]
	{
		get
		{
			switch (segmentType)
			{
				case FingerSegmentType.Metacarpal:
					return Metacarpal;

				case FingerSegmentType.Proximal:
					return Proximal;

				case FingerSegmentType.Intermediate:
					return Intermediate;

				case FingerSegmentType.Distal:
					return Distal;

				case FingerSegmentType.Tip:
					return Tip;

				default:
					throw new System.Exception("Invalid segment type: " + segmentType);
			}
		}
	}

	/// <summary>
	/// Hand and FingerType must be set before the segments are built, because the FingerSegment
	/// constructor reads both through this finger. Every segment gets the same priority.
	/// </summary>
	public Finger(Hand hand, FingerType type, int priority)
	{
		Hand = hand;
		FingerType = type;

		Metacarpal = new FingerSegment(this, FingerSegmentType.Metacarpal, priority);
		Proximal = new FingerSegment(this, FingerSegmentType.Proximal, priority);

		if (type != FingerType.Thumb)
		{
			Intermediate = new FingerSegment(this, FingerSegmentType.Intermediate, priority);
		}
		Distal = new FingerSegment(this, FingerSegmentType.Distal, priority);
		Tip = new FingerSegment(this, FingerSegmentType.Tip, priority);
	}

	/// <summary>
	/// Segments are visited from wrist to tip. The tip copies its previous segment's RawRotation,
	/// so it must come after Distal, and the enumerator's order ensures that.
	/// </summary>
	public void ComputeRotationsFromPositions()
	{
		foreach (FingerSegment item in this)
		{
			item.ComputeRotationFromPosition();
		}
	}

	public IEnumerator<FingerSegment> GetEnumerator()
	{
		yield return Metacarpal;
		yield return Proximal;
		if (FingerType != FingerType.Thumb)
		{
			yield return Intermediate;
		}
		yield return Distal;
		yield return Tip;
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}
