/*
 * Hands out reflection probe render handlers with increasing task ids. When a result arrives, it
 * logs the result, calls Finished on the matching handler with the success flag, and removes that
 * handler.
 */
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class ReflectionProbeRenderTaskManager
{
	private int _index;

	private Dictionary<int, ReflectionProbeRenderHandler> _tasks = new Dictionary<int, ReflectionProbeRenderHandler>();

	public ReflectionProbeRenderHandler AllocateTask()
	{
		ReflectionProbeRenderHandler reflectionProbeRenderHandler = new ReflectionProbeRenderHandler(_index++);
		lock (_tasks)
		{
			_tasks.Add(reflectionProbeRenderHandler.TaskId, reflectionProbeRenderHandler);
		}
		return reflectionProbeRenderHandler;
	}

	public void HandleResult(ReflectionProbeRenderResult result)
	{
		UniLog.Log("Render result: " + result);
		lock (_tasks)
		{
			// A result whose task id is not in the dictionary throws from the indexer before
			// anything is removed.
			_tasks[result.renderTaskId].Finished(result.success);
			_tasks.Remove(result.renderTaskId);
		}
	}
}
