/*
 * Base for single-per-slot renderable components that expose a layer type and report being added
 * or removed to the render system's layer manager.
 */
using FenrefenEngine.ProtoFlux;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[SingleInstancePerSlot]
public abstract class LayerComponent : RenderableComponent
{
	public LayerComponentManager Manager => Render.Layers;

	public abstract LayerType LayerType { get; }

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		Manager.RenderableAddedOrRemoved(this);
	}
}
