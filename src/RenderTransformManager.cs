/*
 * Component additions and RenderableChanged events only mark slots in changed; GenerateUpdate
 * later removes, then adds, then diffs every pose, and packs the three result lists into
 * shared-memory blocks. transforms and sentPoses are parallel and must keep the same length and
 * order, with each slot's RenderTransformIndex equal to its position.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Gives each slot that has something rendered on it a transform in the renderer's list of the
/// world, and sends the transforms' poses when they change. Poses are global, under the root of the
/// render space. Indices stay dense: a removed transform's index is taken by the last one.
/// </summary>
public class RenderTransformManager
{
	private readonly List<Slot> transforms = new List<Slot>();

	private readonly List<RenderTransform> sentPoses = new List<RenderTransform>();

	/// <summary>
	/// watched.Add is false for a slot already seen, so a slot with several renderables subscribes
	/// to RenderableChanged only once.
	/// </summary>
	private readonly HashSet<Slot> watched = new HashSet<Slot>();

	private readonly HashSet<Slot> changed = new HashSet<Slot>();

	public RenderManager Manager { get; private set; }

	public RenderSystem RenderSystem => Manager.Render;

	public int TransformCount => transforms.Count;

	public RenderTransformManager(RenderManager manager)
	{
		Manager = manager;
		manager.World.ComponentAdded += OnComponentAdded;
	}

	private void OnComponentAdded(Slot slot, Component component)
	{
		if (component is RenderableComponent && watched.Add(slot))
		{
			slot.RenderableChanged += OnRenderableChanged;
			changed.Add(slot);
		}
	}

	private void OnRenderableChanged(Slot slot)
	{
		changed.Add(slot);
	}

	private static RenderTransform GetPose(Slot slot)
	{
		return new RenderTransform(slot.GlobalPosition, slot.GlobalRotation, slot.GlobalScale);
	}

	public TransformsUpdate GenerateUpdate()
	{
		List<int> removals = new List<int>();
		List<TransformParentUpdate> parents = new List<TransformParentUpdate>();
		foreach (Slot slot in changed)
		{
			if (!slot.IsRenderable && slot.IsRenderTransformAllocated)
			{
				// Swap-remove: with 5 transforms and index 1 removed, the slot at 4 moves to 1,
				// gets RenderTransformIndex 1, and the count drops to 4.
				int index = slot.RenderTransformIndex;
				int last = transforms.Count - 1;
				removals.Add(index);
				transforms[index] = transforms[last];
				sentPoses[index] = sentPoses[last];
				transforms[index].RenderTransformIndex = index;
				transforms.RemoveAt(last);
				sentPoses.RemoveAt(last);
				// Set after the moved slot's index, because when the removed slot is itself the
				// last one both are the same slot and it must end at -1.
				slot.RenderTransformIndex = -1;
			}
			if (slot.IsDestroyed && watched.Remove(slot))
			{
				slot.RenderableChanged -= OnRenderableChanged;
			}
		}
		List<TransformPoseUpdate> poses = new List<TransformPoseUpdate>();
		// Additions run after all removals, so new slots are appended to the already compacted
		// list.
		foreach (Slot slot in changed)
		{
			if (slot.IsRenderable && !slot.IsRenderTransformAllocated)
			{
				slot.RenderTransformIndex = transforms.Count;
				transforms.Add(slot);
				RenderTransform pose = GetPose(slot);
				sentPoses.Add(pose);
				parents.Add(new TransformParentUpdate { transformId = slot.RenderTransformIndex, newParentId = -1 });
				// The pose also went into sentPoses, so the diff loop below sees it unchanged and
				// does not send it a second time.
				poses.Add(new TransformPoseUpdate { transformId = slot.RenderTransformIndex, pose = pose });
			}
		}
		// Cleared only after both passes have read it; slots marked afterwards wait for the next
		// update.
		changed.Clear();
		for (int i = 0; i < transforms.Count; i++)
		{
			RenderTransform pose = GetPose(transforms[i]);
			RenderTransform sent = sentPoses[i];
			// Exact comparison: any change in position, rotation or scale resends the pose and
			// records it as the last one sent.
			if (pose.position != sent.position || pose.rotation != sent.rotation || pose.scale != sent.scale)
			{
				sentPoses[i] = pose;
				poses.Add(new TransformPoseUpdate { transformId = i, pose = pose });
			}
		}
		TransformsUpdate update = new TransformsUpdate();
		update.targetTransformCount = transforms.Count;
		update.removals = Write(removals);
		update.parentUpdates = Write(parents);
		update.poseUpdates = Write(poses);
		return update;
	}

	private SharedMemoryBufferDescriptor<T> Write<T>(List<T> items) where T : unmanaged
	{
		SharedMemoryBlockLease<T> block = RenderSystem.AllocateBlock<T>(items.Count, headerContent: true, this);
		if (block == null)
		{
			// With no block, this list's field gets a default descriptor while the local lists
			// stay updated.
			return default;
		}
		// The list's backing span is copied straight into the block, with no intermediate array.
		System.Runtime.InteropServices.CollectionsMarshal.AsSpan(items).CopyTo(block.AccessData());
		return block.Descriptor;
	}
}
