/*
 * Handles reflection probes on three paths. State changes go through the change-handling base
 * manager via FillState, with values clamped to usable ranges. Probes queued with
 * ScheduleChangesRender are written as change-render tasks in FinalizeUpdate, each carrying a
 * unique ID so ProbeRenderFinished can find the probe later. Explicit renders requested with
 * ScheduleRender return a task that completes with a cubemap. Their handlers wait in a list until
 * CollectRenderTasks fills in the current renderable and transform indices and hands them over.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace FenrefenEngine;

public class ReflectionProbesManager : ChangesHandlingRenderableComponentManager<ReflectionProbe, ReflectionProbeRenderablesUpdate, ReflectionProbeState, dummy>
{
	protected override bool HasAnyUpdates => base.HasAnyUpdates || _changesToRender.Count > 0 || _renderTasksToSubmit.Count > 0;

	private List<ReflectionProbe> _changesToRender = new();
	private List<ReflectionProbeRenderHandler> _renderTasksToSubmit = new();
	/// <summary>
	/// Only ever increments, so an ID is never given out twice and a finished render for a cleared
	/// probe finds no entry.
	/// </summary>
	private int _uniqueIdPool = 0;
	private Dictionary<int, ReflectionProbe> _probesByUniqueId = new();

	public ReflectionProbesManager(RenderManager manager) : base(manager)
	{}

	public List<ReflectionProbeRenderTask>? CollectRenderTasks()
	{
		if (_renderTasksToSubmit == null) return null;

		var tasks = new List<ReflectionProbeRenderTask>();

		foreach (var item in _renderTasksToSubmit)
		{
			// A probe that stopped being renderable completes its task with null and drops out of
			// the batch.
			if (!item.probe.IsRenderable)
			{
				item.Finished(false);
				continue;
			}

			// Indices are read here, not at scheduling, because a probe's renderable index moves
			// when other renderables are removed.
			item.task.renderableIndex = item.probe.RenderableIndex;
			if (item.excludeList != null)
			{
				item.task.excludeTransformIds = new List<int>();
				foreach (var excludeSlot in item.excludeList)
				{
					// Excluded slots without an allocated render transform are left out of the
					// list.
					if (excludeSlot.IsRenderTransformAllocated)
						item.task.excludeTransformIds.Add(excludeSlot.RenderTransformIndex);
				}
			}

			tasks.Add(item.task);
		}

		_renderTasksToSubmit.Clear();
		return tasks;
	}

	protected override void AssignIndex(ref ReflectionProbeState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override void FillState(ref ReflectionProbeState state, ReflectionProbe probe, ref dummy updateData)
	{
		state.renderableIndex = probe.RenderableIndex;
		state.type = (ReflectionProbeType)probe.ProbeType;
		// Negative importance is sent as 0.
		state.importance = MathX.Max(0, (int)probe.Importance);
		state.intensity = (float)probe.Intensity;
		state.blendDistance = (float)probe.BlendDistance;
		state.boxSize = probe.BoxSize.Value;
		state.useBoxProjection = probe.BoxProjection;
		state.cubemapAssetId = probe.BakedCubemap.Asset?.AssetId ?? -1;
		state.timeSlicingMode = (ReflectionProbeTimeSlicingMode)probe.TimeSlicing;
		// Rounded to a power of two and kept within 16 to 2048, so 100 becomes 128 and 5000
		// becomes 2048.
		state.resolution = MathX.Clamp(MathX.NearestPowerOfTwo((int)probe.Resolution), 16, 2048);
		state.HDR = probe.HDR;
		state.shadowDistance = (float)probe.ShadowDistance;
		state.clearFlags = (ReflectionProbeClear)probe.ClearFlags;
		// The colour is converted to the sRGB profile before being sent as a float4.
		state.backgroundColor = (float4)probe.BackgroundColor.Value.ToProfile(ColorProfile.sRGB);
		// Clip planes are kept positive and ordered: near 0 and far 0 become 1E-05 and 2E-05.
		state.nearClip = MathX.Max(1E-05f, (float)probe.NearClip);
		state.farClip = MathX.Max(state.nearClip + 1E-05f, (float)probe.FarClip);
		state.skyboxOnly = probe.SkyboxOnly;
	}

	protected override void FinalizeUpdate(ReflectionProbeRenderablesUpdate update, Span<ReflectionProbeState> statesData, ref dummy updateData)
	{
		var changedRenders = RenderSystem.AllocateBlock<ReflectionProbeChangeRenderTask>(_changesToRender.Count, true, this);
		var changesRenderData = changedRenders.AccessData();
		int changedRenderIndex = 0;

		for (int i = 0; i < _changesToRender.Count; i++)
		{
			var probe = _changesToRender[i];
			// Called for every queued probe, including those skipped below.
			probe.ClearRenderScheduled();

			if (probe.IsRenderable)
			{
				// A renderable probe should have the UniqueId that RenderableAssigned gives it.
				if (probe.UniqueId < 0) throw new InvalidOperationException($"Probe doesn't have UniqueID assigned for OnChanges render: {probe}");
				
				ref var changedRender = ref changesRenderData[changedRenderIndex++];
				changedRender.renderableIndex = probe.RenderableIndex;
				changedRender.uniqueId = probe.UniqueId;
			}
		}

		// -1 marks the end of the written entries when non-renderable probes were skipped.
		if (changedRenderIndex < changesRenderData.Length)
		{
			changesRenderData[changedRenderIndex].renderableIndex = -1;
		}

		update.changedProbesToRender = changedRenders?.Descriptor ?? default;
		_changesToRender.Clear();
	}
	protected override dummy InitUpdateData(ReflectionProbeRenderablesUpdate update) => new();
	internal void ProbeRenderFinished(int renderProbeUniqueId, bool resetProbe)
	{
		// Unknown IDs, such as those of probes cleared since the render was queued, are ignored.
		if (_probesByUniqueId.TryGetValue(renderProbeUniqueId, out var probe))
		{
			probe.NotifyOnChangesRenderFinished(resetProbe);
		}
	}

	protected override void RenderableAssigned(ReflectionProbe renderable)
	{
		base.RenderableAssigned(renderable);
		// Runs after the base hook; the ID is recorded so render results can be routed back to
		// this probe.
		renderable.UniqueId = _uniqueIdPool++;
		_probesByUniqueId.Add(renderable.UniqueId, renderable);
	}

	protected override void RenderableCleared(ReflectionProbe renderable)
	{
		base.RenderableCleared(renderable);
		_probesByUniqueId.Remove(renderable.UniqueId);
		// -1 means the probe has no ID; FinalizeUpdate throws if a renderable probe has this
		// value.
		renderable.UniqueId = -1;
	}

	internal void ScheduleChangesRender(ReflectionProbe renderable)
	{
		_changesToRender.Add(renderable);
	}

	internal Task<BitmapCube?> ScheduleRender(ReflectionProbe probe, List<Slot>? excludeList, bool handleLifetime = false)
	{
		var handler = RenderSystem.ReflectionProbeRenderManager.AllocateTask();
		handler.probe = probe;
		handler.excludeList = excludeList;
		handler.handleLifetime = handleLifetime;

		// Size uses the raw resolution, not the clamped power of two that FillState sends.
		var task = new ReflectionProbeRenderTask()
		{
			renderTaskId = handler.TaskId,
			size = (int)probe.Resolution,
			hdr = probe.HDR,
		};
		handler.task = task;

		// HDR renders use a half-float ARGB format, others ARGB32.
		var cubemap = new BitmapCube(task.size, task.size, task.hdr ? TextureFormat.ARGBHalf : TextureFormat.ARGB32, true, ColorProfile.Linear, null, RenderSystem);
		handler.cubemap = cubemap;

		// The render is given the cubemap's buffer descriptor to write into, and mipOrigins holds
		// the byte offset of each mip level for each of the six faces.
		task.resultData = ((SharedMemoryBlockLease<byte>)cubemap.Buffer).Descriptor;
		task.mipOrigins = new List<List<int>>();

		for (int i = 0; i < 6; i++)
		{
			var faceList = new List<int>();
			task.mipOrigins.Add(faceList);

			for (int j = 0; j < cubemap.MipMapLevels; j++)
			{
				int origin = cubemap.MipmapByteOrigin(j, (BitmapCube.Face)i);
				faceList.Add(origin);
			}
		}

		handler.completionSource = new TaskCompletionSource<BitmapCube?>();
		_renderTasksToSubmit.Add(handler);

		// Completes in ReflectionProbeRenderHandler.Finished, with the cubemap on success and null
		// otherwise.
		return handler.completionSource.Task;
	}
}

/// <summary>
/// Carries one explicit probe render from ScheduleRender through CollectRenderTasks to completion,
/// holding the caller's pending task and the cubemap it will receive.
/// </summary>
public class ReflectionProbeRenderHandler
{
	public int TaskId { get; private set; }
	public bool handleLifetime = false;

	public TaskCompletionSource<BitmapCube?> completionSource;
	public ReflectionProbe probe;
	public ReflectionProbeRenderTask task;
	public BitmapCube cubemap;
	public List<Slot>? excludeList;

	public ReflectionProbeRenderHandler(int taskId)
	{
		this.TaskId = taskId;
	}

	public void Finished(bool success)
	{
		if (success)
		{
			// Without handleLifetime, the cubemap passes through EnsureManagedMemoryBuffer before
			// it is handed over; with it, the cubemap is returned unchanged.
			if (!handleLifetime)
			{
				cubemap.EnsureManagedMemoryBuffer();
			}
			completionSource.SetResult(cubemap);
		}
		else
		{
			// On failure the caller gets null and the cubemap's buffer is disposed here.
			completionSource.SetResult(null);
			cubemap.Buffer.Dispose();
		}
	}
}
