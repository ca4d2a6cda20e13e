/*
 * Declares engine-wide delegates, enums and component contracts: footstep and grid container
 * callbacks, dual-axis input binding, facet anchor points, curve presets, date formats, FFT
 * settings, filter combining, and components for data presets, export and field of view.
 */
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
/// Carries the foot side, the pose, the impact velocity, whether it was a landing, and the raycast
/// hit.
/// </summary>
public delegate void FootstepEventHandler(Chirality side, float3 position, floatQ rotation, float3 impactVelocity, bool landing, RaycastHit hit);

public delegate int GridContainerVersionFetcher();

/// <summary>
/// Gets the container and an older version number, of the same int kind that
/// GridContainerVersionFetcher returns.
/// </summary>
public delegate void GridContainerInitializer(GridContainer screen, int oldVersion);

public delegate void FolderImport(Slot root, string path);

/// <summary>
/// Names the ways to merge two inputs: use only the primary, take the maximum, the average, the
/// sum, or a clamped sum.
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

	/// <summary>
	/// Takes a Chirality, so the caller picks the side by value instead of setting LeftAxis or
	/// RightAxis by name.
	/// </summary>
	void SetInput(Chirality side, IInputNode<float2> node);
}

public interface IBindingGenerator
{
	void Bind(InputGroup group);
}

public interface IDualBindingController
{
	/// <summary>
	/// When no name is passed, it defaults to null.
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
/// The members keep their declared order, so their numbers run from 0 for Linear to 40 for
/// BounceInOut; reordering them changes the number behind each name.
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
/// Each value equals its sample count, so casting to int gives the window size directly; for
/// example, FFT_1024 gives 1024. All values are powers of two from 128 to 8192.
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

/// <summary>
/// Names how a filter is combined: by AND, by OR, or by replacing.
/// </summary>
[DataModelType]
public enum FilterCombineMode
{
	CombineAND,
	CombineOR,
	Replace
}





public interface IDataPresetEntry : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool IsValidEntry { get; }

	bool IsTargetSet { get; }

	void SetTarget();

	void SetValue();
}


/// <summary>
/// Export types are indexed from 0 to ExportTypeCount - 1, and the same index picks the
/// description, the extension and the exportType passed to Export.
/// </summary>
public interface IExportable : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	string ExportName { get; }

	int ExportTypeCount { get; }

	LocaleString GetExportDescription(int index);

	string GetExportExtension(int index);

	/// <summary>
	/// Finishes asynchronously and returns a bool result for the export into the given folder and
	/// name.
	/// </summary>
	Task<bool> Export(string folder, string name, int exportType);

	IEnumerable<Slot> ExportRoots { get; }
}

public interface IFieldOfViewModifier : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// Takes the incoming field of view and returns the value to use.
	/// </summary>
	float ProcessFOV(float fov);
}
