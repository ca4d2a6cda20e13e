/*
 * Base for renderables that report state changes: RegisterChanged runs after each change pass, and
 * on disable or deactivation only if the component stays renderable in that state.
 */
namespace FenrefenEngine;

public abstract class ChangeHandlingRenderableComponent : RenderableComponent
{
	protected override void OnChanges()
	{
		base.OnChanges();
		if (IsRenderingSupported)
		{
			RegisterChanged();
		}
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		if (IsRenderingSupported && ActiveWhenDisabled)
		{
			RegisterChanged();
		}
	}

	protected override void OnDeactivated()
	{
		base.OnDeactivated();
		if (IsRenderingSupported && ActiveWhenDeactivated)
		{
			RegisterChanged();
		}
	}

	protected abstract void RegisterChanged();
}
