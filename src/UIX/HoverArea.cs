/*
 * Exposes whether a pointer is hovering as a synced bool that is set and cleared by the hover
 * callbacks. The flag is not saved and is reset on duplication.
 */
using System;
using Elements.Data;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using heighttype = System.Single;
using Renderite.Shared;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Interaction" })]
public class HoverArea : Component, IUIHoverable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	[NonPersistent]
	public Sync<bool> IsHovering;

	public void BeginHover()
	{
		IsHovering.Value = true;
	}

	public void EndHover()
	{
		IsHovering.Value = false;
	}

	// Clears the flag so that a copy made while hovering does not start out reporting a hover it
	// never received.
	protected override void OnDuplicate()
	{
		base.OnDuplicate();
		IsHovering.Value = false;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		IsHovering = new Sync<bool>();
		// Marks the field non-persistent in code as well, matching the attribute on the field.
		IsHovering.MarkNonPersistent();
	}

	public static HoverArea __New()
	{
		return new HoverArea();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return IsHovering;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}
}
