/*
 * Exposes a material's Culling mode, Off, Front or Back, for both reading and writing.
 */
using Elements.Core;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine;

public interface ICullingMaterial : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	Culling Culling
	{
		get;
		set;
	}
}
