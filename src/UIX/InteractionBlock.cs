/*
 * A UI interactable that claims interaction events only while it is enabled. It handles no event
 * content itself and exposes its two synced touch locks through the interface.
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
public class InteractionBlock : Component, IUIInteractable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public Sync<bool> TouchExitLock;

	public Sync<bool> TouchEnterLock;

	bool IUIInteractable.TouchExitLock => TouchExitLock;

	bool IUIInteractable.TouchEnterLock => TouchEnterLock;

	// Returns the component's Enabled flag, so a disabled block reports that it did not handle the
	// event.
	public bool ProcessEvent(Canvas.InteractionData eventData)
	{
		return Enabled;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		TouchExitLock = new Sync<bool>();
		TouchEnterLock = new Sync<bool>();
	}

	public static InteractionBlock __New()
	{
		return new InteractionBlock();
	}

	// Index layout matches DebugInteractable: the base members take 0 to 2, and the locks take 3
	// and 4.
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
			return TouchExitLock;
		case 4:
			return TouchEnterLock;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}
}
