using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public partial class Userspace
{
	/// <summary>
	/// The poses the user's avatar gives the facet anchor points, relative to the user root of the
	/// world the avatar is in, with that world; the dash's anchors follow them. Lock it to use it.
	/// </summary>
	internal static readonly Dictionary<FacetAnchorPoint, (float3 position, floatQ rotation, float scale, bool? overrideState, World world)> FacetAnchorPoses = new Dictionary<FacetAnchorPoint, (float3, floatQ, float, bool?, World)>();

	public static void SetFacetAnchorPose(FacetAnchorPoint point, float3 position, floatQ rotation, float scale, bool? overrideState, World world)
	{
		lock (FacetAnchorPoses)
		{
			FacetAnchorPoses[point] = (position, rotation, scale, overrideState, world);
		}
	}

	/// <summary>
	/// Drops the point's pose, only when the world set it (another world's avatar may hold it now).
	/// </summary>
	public static void ClearFacetAnchorPose(FacetAnchorPoint point, World world)
	{
		lock (FacetAnchorPoses)
		{
			if (FacetAnchorPoses.TryGetValue(point, out var pose) && pose.world == world)
			{
				FacetAnchorPoses.Remove(point);
			}
		}
	}

	/// <summary>
	/// Loads the saved object into the target world (the focused one when none) at the pose, given
	/// in the userspace world's space: under the source's parent when the source is in that world
	/// and its parent stands, else in the local user's space. The job gives the new slot.
	/// </summary>
	public static Job<Slot> Paste(SavedGraph graph, Slot source, float3 position, floatQ rotation, float3 scale, World targetWorld = null)
	{
		World world = targetWorld ?? Current.Engine.WorldManager.FocusedWorld ?? UserspaceWorld;
		Job<Slot> job = new Job<Slot>();
		float3 globalPosition = WorldManager.TransferPoint(in position, UserspaceWorld, world);
		floatQ globalRotation = WorldManager.TransferRotation(in rotation, UserspaceWorld, world);
		float3 globalScale = WorldManager.TransferScale(in scale, UserspaceWorld, world);
		world.RunSynchronously(delegate
		{
			Slot parent = source?.World == world && source.Parent != null && !source.Parent.IsDestroyed ? source.Parent : world.LocalUserSpace;
			Slot slot = parent.AddSlot("Paste");
			try
			{
				slot.LoadObject(graph.Root);
			}
			catch (Exception ex)
			{
				slot.Destroy();
				job.SetException(ex);
				return;
			}
			slot.GlobalPosition = globalPosition;
			slot.GlobalRotation = globalRotation;
			slot.GlobalScale = globalScale;
			job.SetResult(slot);
		});
		return job;
	}
}
