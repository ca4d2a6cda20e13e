/*
 * Declares a material's billboard switch, per-billboard switches for color, size, rotation and UV,
 * and a billboard size.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public interface IBillboardMaterial : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool UseBillboard
	{
		get;
		set;
	}

	bool PerBillboardColor
	{
		get;
		set;
	}

	bool PerBillboardSize
	{
		get;
		set;
	}

	bool PerBillboardRotation
	{
		get;
		set;
	}

	bool PerBillboardUV
	{
		get;
		set;
	}

	/// <summary>
	/// BillboardSize is a float2, with one value for each axis.
	/// </summary>
	float2 BillboardSize
	{
		get;
		set;
	}
}
