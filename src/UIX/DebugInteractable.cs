/*
 * A hidden diagnostic interactable that shows UI interaction state as the tint of an Image on the
 * same slot. It turns both touch locks on when it wakes and starts the tint at black. On each
 * event it rebuilds the colour: hover drives red, touch drives green, blue is cleared and alpha is
 * forced to 1.
 */
using System;
using Elements.Data;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using heighttype = System.Single;
using Renderite.Shared;

namespace FenrefenEngine.UIX;

[Category(new string[] { "Hidden" })]
public class DebugInteractable : Component, IUIInteractable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public Sync<bool> TouchExitLock;

	public Sync<bool> TouchEnterLock;

	bool IUIInteractable.TouchExitLock => TouchExitLock;

	bool IUIInteractable.TouchEnterLock => TouchEnterLock;

	// Both locks are switched on at awake, overriding whatever value they held before.
	protected override void OnAwake()
	{
		base.OnAwake();
		TouchExitLock.Value = true;
		TouchEnterLock.Value = true;
	}

	protected override void OnStart()
	{
		base.OnStart();
		Image component = base.Slot.GetComponent<Image>();
		if (component != null)
		{
			component.Tint.Value = colorX.Black;
		}
	}

	// Returns false when the slot has no Image, so the event is not claimed; otherwise it always
	// returns true. For example, hover Stay with touch Begin gives (0.5, 1, 0, 1). Any other state
	// value leaves that channel at its current tint.
	public bool ProcessEvent(Canvas.InteractionData eventData)
	{
		Image component = base.Slot.GetComponent<Image>();
		if (component == null)
		{
			return false;
		}
		colorX value = component.Tint.Value;
		value = value.SetB(0f);
		value = value.SetA(1f);
		switch (eventData.hover)
		{
		case EventState.Begin:
			value = value.SetR(1f);
			break;
		case EventState.Stay:
			value = value.SetR(0.5f);
			break;
		case EventState.End:
			value = value.SetR(0f);
			break;
		}
		switch (eventData.touch)
		{
		case EventState.Begin:
			value = value.SetG(1f);
			break;
		case EventState.Stay:
			value = value.SetG(0.5f);
			break;
		case EventState.End:
			value = value.SetG(0f);
			break;
		}
		component.Tint.Value = value;
		return true;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		TouchExitLock = new Sync<bool>();
		TouchEnterLock = new Sync<bool>();
	}

	public static DebugInteractable __New()
	{
		return new DebugInteractable();
	}

	// The base members take indices 0 to 2, and the two locks take 3 and 4.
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
