/*
 * Declares a material's blend mode along with a check for which modes the material supports.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public interface IBlendModeMaterial : IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	BlendMode BlendMode { get; set; }

	bool IsBlendModeSupported(BlendMode mode);
}
