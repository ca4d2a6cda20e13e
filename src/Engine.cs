using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

public delegate void FootstepEventHandler(Chirality side, float3 position, floatQ rotation, float3 impactVelocity, bool landing, RaycastHit hit);

public delegate int GridContainerVersionFetcher();

/// <summary>
/// oldVersion is an int of the same kind that GridContainerVersionFetcher returns.
/// </summary>
public delegate void GridContainerInitializer(GridContainer screen, int oldVersion);

public delegate void FolderImport(Slot root, string path);

/// <summary>
/// PrimaryOnly is member 0, so a default DualInputHandling reads as PrimaryOnly.
/// </summary>
public enum DualInputHandling
{
	PrimaryOnly,
	Maximum,
	Average,
	Sum,
	ClampedSum
}

public interface IDualAxisInputNode
{
	IInputNode<float2> LeftAxis { get; set; }

	IInputNode<float2> RightAxis { get; set; }

	void SetInput(Chirality side, IInputNode<float2> node);
}

public interface IBindingGenerator
{
	void Bind(InputGroup group);
}

public interface IDualBindingController
{
	/// <summary>
	/// name is optional and defaults to null.
	/// </summary>
	void BindNodeActions(InputGroup group, IInputNode node, string name = null);
}

[DataModelType]
public enum FacetAnchorPoint
{
	LeftHandTop,
	LeftHandBottom,
	RightHandTop,
	RightHandBottom,
	LeftForearmTop,
	LeftForearmBottom,
	RightForearmTop,
	RightForearmBottom,
	ViewFront,
	ViewBottom
}

/// <summary>
/// The 41 members are numbered 0 to 40 in declaration order. Adding one anywhere but the end
/// renumbers every member after it.
/// </summary>
[DataModelType]
public enum CurvePreset
{
	Linear,
	Sine,
	Cosine,
	Smooth,
	Smoother,
	SineIn,
	SineOut,
	SineInOut,
	QuadradicIn,
	QuadradicOut,
	QuadradicInOut,
	CubicIn,
	CubicOut,
	CubicInOut,
	QuarticIn,
	QuarticOut,
	QuarticInOut,
	QuinticIn,
	QuinticOut,
	QuinticInOut,
	ExponentialIn,
	ExponentialOut,
	ExponentialInOut,
	CircularIn,
	CircularOut,
	CircularInOut,
	ReboundInSmall,
	ReboundOutSmall,
	ReboundInOutSmall,
	ReboundInLarge,
	ReboundOutLarge,
	ReboundInOutLarge,
	ElasticInSmall,
	ElasticOutSmall,
	ElasticInOutSmall,
	ElasticInLarge,
	ElasticOutLarge,
	ElasticInOutLarge,
	BounceIn,
	BounceOut,
	BounceInOut
}

[DataModelType]
public enum DateTimePattern
{
	FullDateTime,
	LongDate,
	LongTime,
	ShortDate,
	ShortTime
}

public enum DependencyHandling
{
	BreakAll,
	CollectAssets,
	CollectAll
}

[DataModelType]
public enum DepthEncoding
{
	Grayscale,
	RGBSpectrum
}

[DataModelType]
public enum FFT_WindowFilter
{
	None,
	Hamming
}

/// <summary>
/// Each value equals the window length in its name, using powers of two from 128 (2^7) to 8192
/// (2^13). So (int)FFT_WindowSize.FFT_1024 is 1024.
/// </summary>
[DataModelType]
public enum FFT_WindowSize
{
	FFT_128 = 128,
	FFT_256 = 256,
	FFT_512 = 512,
	FFT_1024 = 1024,
	FFT_2048 = 2048,
	FFT_4096 = 4096,
	FFT_8192 = 8192
}

[DataModelType]
public enum FilterCombineMode
{
	CombineAND,
	CombineOR,
	Replace
}

public interface IChangeable : IWorldElement
{
	event Action<IChangeable> Changed;
}

/// <summary>
/// Destroyed passes the element itself, so one handler can serve several subscriptions.
/// </summary>
public interface IDestroyable : IWorker, IWorldElement
{
	void Destroy();

	bool IsDestroyed { get; }

	event Action<IDestroyable> Destroyed;
}

public interface IComponentBase : IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool Enabled { get; set; }

	/// <summary>
	/// immediatellyIfPossible is optional and false when omitted.
	/// </summary>
	void RunSynchronously(Action action, bool immediatellyIfPossible = false);

	/// <summary>
	/// RunInSeconds measures its delay in float seconds and RunInUpdates in whole updates. Both
	/// return the Coroutine.
	/// </summary>
	Coroutine RunInSeconds(float seconds, Action action);

	Coroutine RunInUpdates(int updates, Action action);
}

public interface IComponent : IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	Slot Slot { get; }

	bool IsUnderLocalUser { get; }

	/// <summary>
	/// version defaults to 0 and onlyFree to false.
	/// </summary>
	bool AssignKey(string key, int version = 0, bool onlyFree = false);

	bool HasKey(string key);

	void RemoveKey(string key);
}

public interface IDataPresetEntry : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool IsValidEntry { get; }

	bool IsTargetSet { get; }

	void SetTarget();

	void SetValue();
}

public interface IDuplicationHandler
{
	/// <summary>
	/// Because onDuplicated is an out parameter, it must be assigned on every return path, even if
	/// only to null.
	/// </summary>
	void OnBeforeDuplicate(Slot root, out Action onDuplicated);
}

public interface IExportable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	string ExportName { get; }

	/// <summary>
	/// ExportTypeCount bounds the index passed to GetExportDescription and GetExportExtension, and
	/// the exportType passed to Export.
	/// </summary>
	int ExportTypeCount { get; }

	LocaleString GetExportDescription(int index);

	string GetExportExtension(int index);

	Task<bool> Export(string folder, string name, int exportType);

	IEnumerable<Slot> ExportRoots { get; }
}

public interface IFieldOfViewModifier : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// Receives a field of view and returns the value to use in its place.
	/// </summary>
	float ProcessFOV(float fov);
}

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
