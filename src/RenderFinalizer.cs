using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Runs the actions that wait for the renderer to finish the frame they were registered in. They
/// run on the engine's thread once the renderer reported that frame done.
/// </summary>
public class RenderFinalizer
{
	private readonly List<Action> tasks = new List<Action>();

	private readonly List<Action> running = new List<Action>();

	/// <summary>
	/// Runs the action after the renderer finished the current frame.
	/// </summary>
	public void RegisterFrameCompleteTask(Action task)
	{
		lock (tasks)
		{
			tasks.Add(task);
		}
	}

	internal void RunFrameCompleteTasks()
	{
		lock (tasks)
		{
			running.AddRange(tasks);
			tasks.Clear();
		}
		foreach (Action task in running)
		{
			try
			{
				task();
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception in a frame complete task:\n" + ex);
			}
		}
		running.Clear();
	}
}
