using System.Collections.Generic;
using FenrefenEngine;

// The engine's statics (Engine.Current, Userspace, the settings, the exit tasks) are one per process,
// as the program has one engine: the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FenrefenEngine.Tests;

/// <summary>
/// A component with one member of each kind the tests use, counting its lifecycle calls.
/// </summary>
public class TestComponent : Component
{
	public readonly Sync<float> Value;

	public readonly Sync<string> Label;

	public readonly SyncRef<Slot> Target;

	public readonly SyncRef<TestComponent> Other;

	public readonly SyncList<Sync<int>> Numbers;

	public readonly SyncRefList<Slot> Slots;

	public readonly FieldDrive<float> Drive;

	[DefaultValue(2.5f)]
	public readonly Sync<float> WithDefault;

	public int Awakes;

	public int Attaches;

	public int Starts;

	public int Updates;

	public int Changes;

	public int Duplicates;

	public float DriveValue;

	public readonly List<string> Log = new List<string>();

	protected override void OnAwake()
	{
		Awakes++;
		Label.Value = "new";
	}

	protected override void OnAttach()
	{
		Attaches++;
	}

	protected override void OnStart()
	{
		Starts++;
		Log.Add("start");
	}

	protected override void OnCommonUpdate()
	{
		Updates++;
		Log.Add("update");
	}

	protected override void OnChanges()
	{
		Changes++;
		Log.Add("changes");
		if (Drive.IsLinkValid)
		{
			Drive.Target.Value = DriveValue;
		}
	}

	protected override void OnDuplicate()
	{
		Duplicates++;
	}
}

/// <summary>
/// Engines for the tests, initialized headless in a folder of their own as the start does.
/// </summary>
public static class TestEngine
{
	public static Engine Start(string device = "headless")
	{
		string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FenrefenEngineTests", System.Guid.NewGuid().ToString("N"));
		System.IO.Directory.CreateDirectory(folder);
		Engine engine = new Engine();
		System.Threading.Tasks.Task.Run(() => engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", device }))).Wait();
		return engine;
	}

	public static World NewWorld() => Start().WorldManager.StartLocal();
}
