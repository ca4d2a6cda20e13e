/*
 * Adapts one or two Hand devices into a finger pose source, reading each finger segment's raw
 * position and rotation straight from the hand on the node's side. A side with no hand, or whose
 * hand isn't tracking, reports not tracking. Every getter goes through TryGetFingerData, and the
 * throwing forms raise an exception for such nodes.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class HandsFingerPoseSource : IFingerPoseSource
{
	public readonly Hand Left;
	public readonly Hand Right;

	/// <summary>
	/// A missing hand doesn't count against this; only a present hand without metacarpal tracking
	/// does, so with no hands it is true.
	/// </summary>
	public bool TracksMetacarpals
	{
		get
		{
			if (Left != null && !Left.TracksMetacarpals) return false;
			if (Right != null && !Right.TracksMetacarpals) return false;
			return true;
		}
	}

	public HandsFingerPoseSource(Hand left, Hand right)
	{
		if (left.Chirality != Chirality.Left) throw new ArgumentException("Left hand isn't left!");
		if (right.Chirality != Chirality.Right) throw new ArgumentException("Right hand isn't right!");

		Left = left;
		Right = right;
	}

	/// <summary>
	/// The other side stays null; any chirality other than Left is stored as Right.
	/// </summary>
	public HandsFingerPoseSource(Hand hand)
	{
		if (hand.Chirality == Chirality.Left) Left = hand;
		else Right = hand;
	}

	public Hand GetHand(Chirality chirality)
	{
		return chirality == Chirality.Left ? Left : Right;
	}

	public bool AreFingersTracking(Chirality chirality)
	{
		// A side with no hand reports false.
		return GetHand(chirality)?.IsTracking ?? false;
	}

	public void GetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		if (!TryGetFingerData(node, out position, out rotation))
		{
			throw new Exception($"Failed to get finger data for {node}");
		}
	}

	public void GetFingerData(List<BodyNode> nodes, List<float3> positions, List<floatQ> rotations)
	{
		foreach (var node in nodes)
		{
			GetFingerData(node, out var position, out var rotation);
			// Null lists are skipped, so callers can ask for positions or rotations alone.
			positions?.Add(position);
			rotations?.Add(rotation);
		}
	}

	public void GetFingerData(Chirality chirality, List<float3> positions, List<floatQ> rotations)
	{
		// Walks the side's finger nodes from start to end inclusive, relying on them being
		// consecutive BodyNode values.
		for (BodyNode node = BodyNode._FINGER_START.GetSide(chirality);
			node <= BodyNode._FINGER_END.GetSide(chirality);
			++node)
		{
			GetFingerData(node, out var position, out var rotation);
			positions?.Add(position);
			rotations?.Add(rotation);
		}
	}

	public bool TryGetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		Chirality chirality = node.GetChirality();
		// Untracked sides give a zero position and identity rotation.
		if (!AreFingersTracking(chirality))
		{
			position = default(float3);
			rotation = floatQ.Identity;
			return false;
		}

		FingerSegment segment = this.GetHand(chirality)[node];
		position = segment.RawPosition;
		rotation = segment.RawRotation;
		return true;
	}
}
