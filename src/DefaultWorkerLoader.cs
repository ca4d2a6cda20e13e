/*
 * Loads a worker by delegating to the worker's own Load method. It accepts any worker data and
 * resolves the type after version and feature-flag replacement.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

internal class DefaultWorkerLoader : IWorkerLoader
{
	public void LoadWorker(IWorker worker, DataTreeNode node, LoadControl control)
	{
		worker.Load(node, control);
	}

	public bool CanLoad(WorkerSaveLoad.WorkerData data)
	{
		return true;
	}

	public Type FindType(WorkerSaveLoad.WorkerData data, LoadControl control)
	{
		if (!data.IsValid)
		{
			// Invalid data yields no type.
			return null;
		}
		// The stored type is resolved through the replacement rules, using the app version and
		// feature flags from the load control.
		return WorkerInitializer.ResolveReplacement(data.workerType, control.AppVersion, control.FeatureFlags);
	}
}
