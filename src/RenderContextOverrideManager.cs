/*
 * Shared base for render context override managers: FillState copies the component's Context value
 * into the state, and derived managers call it before adding their own fields.
 */
using Renderite.Shared;
namespace FenrefenEngine;

public abstract class RenderContextOverrideManager<TRenderable, TUpdate, TState, TUpdateData> : ChangesHandlingRenderableComponentManager<TRenderable, TUpdate, TState, TUpdateData> where TRenderable : RenderContextOverride where TUpdate : RenderContextOverridesUpdate<TState>, new() where TState : unmanaged, IRenderContextOverrideState where TUpdateData : unmanaged
{
	protected RenderContextOverrideManager(RenderManager manager) : base(manager)
	{
	}

	protected override void FillState(ref TState state, TRenderable renderable, ref TUpdateData updateData)
	{
		state.Context = renderable.Context.Value;
	}
}
