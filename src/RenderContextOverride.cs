/*
 * Abstract renderable that can restrict itself to one rendering context: in UserView it counts as
 * renderable only under the local user, and it re-registers with the manager when a change to the
 * slot's active user root changes that.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Rendering")]
public abstract class RenderContextOverride : ChangeHandlingRenderableComponent
{
	public readonly Sync<RenderingContext> Context;

	public override bool IsRenderable
	{
		get
		{
			if (!base.IsRenderable)
			{
				return false;
			}
			if (Context.Value == RenderingContext.UserView && !IsUnderLocalUser)
			{
				return false;
			}
			return true;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		if (IsRenderingSupported)
		{
			base.Slot.ActiveUserRootChanged += Slot_ActiveUserRootChanged;
		}
	}

	/// <summary>
	/// Unsubscribes before base disposal, matching the subscription in OnAwake that is made only
	/// when rendering is supported.
	/// </summary>
	protected override void OnDispose()
	{
		if (IsRenderingSupported)
		{
			base.Slot.ActiveUserRootChanged -= Slot_ActiveUserRootChanged;
		}
		base.OnDispose();
	}

	private void Slot_ActiveUserRootChanged(Slot slot)
	{
		if (RenderableStateMismatch)
		{
			RegisterAddedOrRemoved();
		}
	}
}
