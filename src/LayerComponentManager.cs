using System.Collections.Generic;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Only collects added layers. The update itself carries no per-layer state here.
/// </summary>
public class LayerComponentManager : RenderableComponentManager<LayerComponent, LayerUpdate>
{
	private List<LayerComponent> addedLayers = new List<LayerComponent>();

	protected override bool HasAnyUpdates => addedLayers.Count > 0;

	public LayerComponentManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void RenderableAssigned(LayerComponent renderable)
	{
		addedLayers.Add(renderable);
	}
}
