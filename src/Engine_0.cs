using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;
/// <summary>
/// The engine: the worlds it runs and the work it does outside of them.
/// </summary>
public partial class Engine
{
	public static Engine Current { get; private set; }

	public WorldManager WorldManager { get; private set; }

	/// <summary>
	/// Runs coroutines and tasks that belong to no world, in the engine's update.
	/// </summary>
	public CoroutineManager GlobalCoroutineManager { get; private set; }

	/// <summary>
	/// The data features this engine writes, with their versions; saves record them.
	/// </summary>
	public IReadOnlyList<(string Feature, int Version)> FeatureFlags => WorkerInitializer.FeatureFlags;

	public Engine()
	{
		Current = this;
		WorldManager = new WorldManager(this);
		GlobalCoroutineManager = new CoroutineManager(null);
	}

	/// <summary>
	/// One engine update: the engine's own coroutines, then every world's update.
	/// </summary>
	public void RunUpdateLoop(float delta)
	{
		GlobalCoroutineManager.Update(delta);
		WorldManager.RunWorldUpdates();
	}
}
