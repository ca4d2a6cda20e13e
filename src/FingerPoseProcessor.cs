/*
 * Caches finger poses for each hand and recomputes them at most once per local update, on the
 * first query that reaches EnsureUpdatedData in that update. Subclasses fill the four per-side
 * lists and the tracking and metacarpal flags in UpdatePoses, reaching the lists through GetData.
 * If UpdatePoses throws, the error is logged and the component disables itself, after which
 * AreFingersTracking and TryGetFingerData report nothing tracked. Per-node reads index the side's
 * lists by the node's finger segment index, so subclasses must fill the lists in that order.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Users/Common Avatar System/Fingers" })]
public abstract class FingerPoseProcessor : Component, IFingerPoseSourceComponent, IFingerPoseSource, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	private List<float3> _positionsLeft = new List<float3>();

	private List<floatQ> _rotationsLeft = new List<floatQ>();

	private List<float3> _positionsRight = new List<float3>();

	private List<floatQ> _rotationsRight = new List<floatQ>();

	protected bool _isTrackingLeft;

	protected bool _isTrackingRight;

	protected bool _metacarpals;

	// Compared with Time.LocalUpdateIndex so that several queries in the same update share a
	// single UpdatePoses call.
	private int _lastUpdate;

	public bool TracksMetacarpals => _metacarpals;

	private void EnsureUpdatedData()
	{
		if (_lastUpdate != Time.LocalUpdateIndex)
		{
			// Stored before UpdatePoses runs, so a throwing UpdatePoses is not retried again
			// within the same update.
			_lastUpdate = Time.LocalUpdateIndex;
			try
			{
				UpdatePoses();
			}
			catch (Exception value)
			{
				UniLog.Error($"Exception updating poses on {this}\n\n{value}");
				base.Enabled = false;
			}
		}
	}

	// Must set the tracking flags and, for each tracked side, fill the lists that GetData returns.
	protected abstract void UpdatePoses();

	public bool AreFingersTracking(Chirality chirality)
	{
		if (!base.Enabled)
		{
			return false;
		}
		EnsureUpdatedData();
		// Any chirality other than Left reads the right-hand flag.
		if (chirality != Chirality.Left)
		{
			return _isTrackingRight;
		}
		return _isTrackingLeft;
	}

	// Hands out the live cached lists, which subclasses write into directly.
	protected void GetData(Chirality side, out List<float3> positions, out List<floatQ> rotations)
	{
		if (side == Chirality.Left)
		{
			positions = _positionsLeft;
			rotations = _rotationsLeft;
		}
		else
		{
			positions = _positionsRight;
			rotations = _rotationsRight;
		}
	}

	public void GetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		if (!TryGetFingerData(node, out position, out rotation))
		{
			throw new Exception($"Unable to get finger data for {node}");
		}
	}

	// Appends one entry per node, in node order; either list may be null to skip it. Throws at the
	// first untracked node, and entries already appended stay in the lists.
	public void GetFingerData(List<BodyNode> nodes, List<float3>? positions, List<floatQ>? rotations)
	{
		EnsureUpdatedData();
		foreach (BodyNode node in nodes)
		{
			GetFingerData(node, out var position, out var rotation);
			positions?.Add(position);
			rotations?.Add(rotation);
		}
	}

	public void GetFingerData(Chirality chirality, List<float3>? positions, List<floatQ>? rotations)
	{
		EnsureUpdatedData();
		GetData(chirality, out var sourcePositions, out var sourceRotations);
		// Positions may be empty or full, but rotations must be full. For example, 0 positions
		// with FINGER_SEGMENT_COUNT rotations passes, while a partly filled position list throws.
		if ((sourcePositions.Count != FingerPoseHelper.FINGER_SEGMENT_COUNT && sourcePositions.Count != 0) || sourceRotations.Count != FingerPoseHelper.FINGER_SEGMENT_COUNT)
		{
			throw new Exception($"Finger data has invalid number of elements for {chirality}. Positions: {sourcePositions.Count}, Rotations: {sourceRotations.Count}, " + $"Expected: {FingerPoseHelper.FINGER_SEGMENT_COUNT}\n" + $"LeftTracking: {_isTrackingLeft}, RightTracking: {_isTrackingRight}, Metacarpals: {_metacarpals}, " + $"LastUpdate: {_lastUpdate} (current: {Time.LocalUpdateIndex})\n" + $"PositionsLeft: {_positionsLeft.Count}, RotationsLeft: {_rotationsLeft.Count}, " + $"PositionsRight: {_positionsRight.Count}, RotationsRight: {_rotationsRight.Count}\n" + $"On: {this}");
		}
		if (positions != null)
		{
			// An empty source position list clears the caller's list instead of appending to it.
			if (sourcePositions.Count == 0)
			{
				positions.Clear();
			}
			else
			{
				positions.AddRange(sourcePositions);
			}
		}
		// Rotations are appended, so any entries already in the caller's list stay ahead of them.
		rotations?.AddRange(sourceRotations);
	}

	public bool TryGetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		EnsureUpdatedData();
		Chirality chirality = node.GetChirality();
		// Untracked or disabled sides yield a zero position and the identity rotation.
		if (!AreFingersTracking(chirality))
		{
			position = default(float3);
			rotation = floatQ.Identity;
			return false;
		}
		int fingerSegmentIndex = node.GetFingerSegmentIndex();
		GetData(chirality, out var positions, out var rotations);
		position = positions[fingerSegmentIndex];
		rotation = rotations[fingerSegmentIndex];
		return true;
	}
}
