/*
 * Holds a fixed set of finger poses keyed by body node, filled through SetPose, for example by the
 * lines the reference pose source copies to the clipboard. Which hands count as tracked, and
 * whether metacarpals exist, is computed lazily on the next query after any SetPose marks that
 * data stale. The per-side read pads missing metacarpals with zero and identity so that its output
 * stays aligned with the segment indices.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class StaticFingerPose : IFingerPoseSource
{
	private Dictionary<BodyNode, Transform> _poses = new Dictionary<BodyNode, Transform>();

	private bool _metadataComputed;

	private bool _hasMetacarpals;

	private bool _hasLeft;

	private bool _hasRight;

	public bool TracksMetacarpals
	{
		get
		{
			EnsureMetadata();
			return _hasMetacarpals;
		}
	}

	private void InvalidateMetadata()
	{
		_metadataComputed = false;
	}

	private void EnsureMetadata()
	{
		if (!_metadataComputed)
		{
			ComputeMetadata();
		}
	}

	private void ComputeMetadata()
	{
		// Both sides narrow one shared flag. With only left poses set, the right-side scan meets
		// the missing right thumb metacarpal first and clears it, so TracksMetacarpals is false.
		_hasMetacarpals = true;
		_hasLeft = ComputeHasSide(Chirality.Left, ref _hasMetacarpals);
		_hasRight = ComputeHasSide(Chirality.Right, ref _hasMetacarpals);
		_metadataComputed = true;
	}

	private bool ComputeHasSide(Chirality side, ref bool metacarpals)
	{
		for (BodyNode bodyNode = BodyNode.LeftThumb_Metacarpal.GetSide(side); bodyNode <= BodyNode.LeftPinky_Tip.GetSide(side); bodyNode++)
		{
			if (!_poses.ContainsKey(bodyNode))
			{
				if (bodyNode.GetFingerSegmentType() == FingerSegmentType.Metacarpal)
				{
					metacarpals = false;
					continue;
				}
				// Returns at the first missing non-metacarpal, so metacarpals later in the range
				// are left unchecked.
				return false;
			}
		}
		return true;
	}

	public bool AreFingersTracking(Chirality chirality)
	{
		EnsureMetadata();
		if (chirality != Chirality.Left)
		{
			return _hasRight;
		}
		return _hasLeft;
	}

	public void GetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		// The dictionary indexer throws KeyNotFoundException for a node that was never set.
		Transform transform = _poses[node];
		position = transform.position;
		rotation = transform.rotation;
	}

	public void GetFingerData(List<BodyNode> nodes, List<float3>? positions, List<floatQ>? rotations)
	{
		foreach (BodyNode node in nodes)
		{
			GetFingerData(node, out var position, out var rotation);
			positions?.Add(position);
			rotations?.Add(rotation);
		}
	}

	public void GetFingerData(Chirality chirality, List<float3>? positions, List<floatQ>? rotations)
	{
		for (BodyNode bodyNode = BodyNode.LeftThumb_Metacarpal.GetSide(chirality); bodyNode <= BodyNode.LeftPinky_Tip.GetSide(chirality); bodyNode++)
		{
			if (bodyNode.GetFingerSegmentType() == FingerSegmentType.Metacarpal && !TracksMetacarpals)
			{
				positions?.Add(default(float3));
				rotations?.Add(floatQ.Identity);
				continue;
			}
			if (!TryGetFingerData(bodyNode, out var position, out var rotation))
			{
				throw new Exception($"Unable to get finger data for: {bodyNode}");
			}
			positions?.Add(position);
			rotations?.Add(rotation);
		}
	}

	public bool TryGetFingerData(BodyNode node, out float3 position, out floatQ rotation)
	{
		if (_poses.TryGetValue(node, out var value))
		{
			position = value.position;
			rotation = value.rotation;
			return true;
		}
		position = default(float3);
		rotation = floatQ.Identity;
		return false;
	}

	public void SetPose(BodyNode node, in float3 position, in floatQ rotation)
	{
		// Stored with unit scale; any earlier pose for the same node is replaced, and the metadata
		// is recomputed on the next query.
		_poses[node] = new Transform(in position, in rotation, float3.One);
		InvalidateMetadata();
	}
}
