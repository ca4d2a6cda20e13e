/*
 * Batches ReflectionProbeSH2 computations and applies their results once the frame completes.
 * Components queued through ScheduleRender or on assignment become tasks in one shared block in
 * FillUpdates. FillUpdates also registers HandleResults as a frame-complete task, and
 * HandleResults reads each task's result back from that same block. Only one batch may be
 * outstanding: _scheduledTasks stays set until HandleResults runs, and FillUpdates throws before
 * then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renderite.Shared;
namespace FenrefenEngine;

public class ReflectionProbeSH2Manager : RenderableComponentManager<ReflectionProbeSH2, ReflectionProbeSH2Tasks>
{
	protected override bool HasAnyUpdates => _toRender.Count > 0;

	private SharedMemoryBlockLease<ReflectionProbeSH2Task>? _scheduledTasks;
	private List<ReflectionProbeSH2> _toRender = new List<ReflectionProbeSH2>();
	private int _scheduledFrameIndex;

	public ReflectionProbeSH2Manager(RenderManager manager) : base(manager)
	{
	}

	private void HandleResults()
	{
		var tasks = _scheduledTasks!.Data;
		for (int i = 0; i < tasks.Length; i++)
		{
			ref ReflectionProbeSH2Task task = ref tasks[i];
			// The first negative index marks the end of the written tasks.
			if (task.renderableIndex < 0) break;

			ReflectionProbeSH2 probe = this[task.renderableIndex];
			switch (task.result)
			{
				case ComputeResult.Computed:
				{
					probe.UpdateValue(task.resultData);
					break;
				}
				case ComputeResult.Dropped:
				{
					probe.UpdateValue(default);
					break;
				}
				// A postponed probe is queued again and goes out with the next FillUpdates.
				case ComputeResult.Postpone:
				{
					ScheduleRender(probe);
					break;
				}
				default: throw new Exception($"Invalid compute result: {task.result}, Task: {i} of {tasks.Length}, scheduled frame index: {_scheduledFrameIndex}");
			}
		}

		_scheduledTasks = null;
		_scheduledFrameIndex = -1;
	}

	protected override void FillUpdates(ReflectionProbeSH2Tasks update)
	{
		if (_scheduledTasks is not null)
			throw new InvalidOperationException("Cannot schedule new tasks until previous ones were completed");

		if (_toRender.Count == 0) return;

		var tasks = RenderSystem.AllocateBlock<ReflectionProbeSH2Task>(_toRender.Count, true, this);
		Span<ReflectionProbeSH2Task> data = tasks.AccessData();

		int taskIndex = 0;
		for (int i = 0; i < _toRender.Count; i++)
		{
			var sh2 = _toRender[i];
			// Cleared for every queued entry, including ones skipped below, so ScheduleRender can
			// queue them again.
			sh2.RenderRegistered = false;

			if (sh2.IsRenderable)
			{
				var probe = sh2.Probe.Target;
				if (probe != null && probe.IsRenderable)
				{
					ref var task = ref data[taskIndex++];

					task.renderableIndex = sh2.RenderableIndex;
					task.reflectionProbeRenderableIndex = probe.RenderableIndex;

					task.result = ComputeResult.Scheduled;
				}
			}
		}

		// Tasks are skipped when the component or its target probe isn't renderable; -1 marks the
		// end for HandleResults.
		if (taskIndex < data.Length)
		{
			data[taskIndex].renderableIndex = -1;
		}

		update.tasks = tasks?.Descriptor ?? default;

		_scheduledTasks = tasks;
		_scheduledFrameIndex = RenderSystem.FrameIndex;
		_toRender.Clear();
		RenderSystem.Finalizer.RegisterFrameCompleteTask(HandleResults);
	}

	protected override void RenderableAssigned(ReflectionProbeSH2 renderable)
	{
		_toRender.Add(renderable);
	}

	internal void ScheduleRender(ReflectionProbeSH2 sh2)
	{
		if (sh2.RenderRegistered) return;

		sh2.RenderRegistered = true;
		_toRender.Add(sh2);
	}
}
