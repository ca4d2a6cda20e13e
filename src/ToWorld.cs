using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// <c>await default(ToWorld)</c> continues the current task in the next update of the world whose
/// coroutine manager started it.
/// </summary>
public readonly struct ToWorld : INotifyCompletion
{
	public bool IsCompleted => false;

	public ToWorld GetAwaiter()
	{
		return this;
	}

	public void OnCompleted(Action continuation)
	{
		CoroutineManager manager = CoroutineManager.Manager.Value;
		if (manager == null)
		{
			UniLog.Error("Cannot continue in the world, origin CoroutineManager is null!");
			throw new Exception("Cannot continue in the world, origin CoroutineManager is null!");
		}
		IUpdatable updatable = CoroutineManager.Updatable.Value;
		manager.Post(delegate
		{
			manager.RunAs(updatable, continuation);
		}, null);
	}

	public void GetResult()
	{
	}
}
