/*
 * Receives grabbed items on a UI element and assigns the first thing they carry that the target
 * reference accepts. The instance method and the interface method only pass the stored target and
 * undo flag on to the static overload, which does the work.
 */
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;
using SkyFrost.Base;
using System.Collections.Generic;

namespace FenrefenEngine.UIX;

[OldTypeName("FenrefenEngine.UI.ReferenceGrabReceiver")]
[OldTypeName("FenrefenEngine.UIX.ReferenceGrabReceiver")]
[Category(new string[] { "UIX/Interaction" })]
public class ReferenceReceiver : Component, IUIGrabReceiver
{
	public readonly SyncRef<ISyncRef> TargetReference;

	public readonly Sync<bool> Undoable;

	protected override void OnAwake()
	{
		base.OnAwake();
		// New components start undoable, which matches the static overload's default.
		Undoable.Value = true;
	}

	public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 point)
	{
		return TryReceive(TargetReference.Target, items, grabber, eventData, in point, (bool)Undoable);
	}

	public static bool TryReceive(ISyncRef reference, IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 point, bool undoable = true)
	{
		if (reference == null)
		{
			return false;
		}
		// Elements marked direct-access-only reject drops unless the local user is interacting
		// directly.
		if (reference is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly && !reference.World.LocalUser.IsDirectlyInteracting())
		{
			return false;
		}
		IUndoable undoPoint = null;
		if (undoable)
		{
			// Made before any TrySet, because a match returns at once.
			undoPoint = reference.CreateUndoPoint(forceNew: true);
		}
		foreach (IGrabbable item in items)
		{
			foreach (IReferenceSource referenceSource in item.Slot.GetComponentsInChildren<IReferenceSource>())
			{
				if (referenceSource.UntypedReference == null)
				{
					continue;
				}
				// For each source, the order is the reference itself, then its ActiveSelf field if
				// it is a slot, then each of that slot's components.
				if (reference.TrySet(referenceSource.UntypedReference))
				{
					return true;
				}
				if (!(referenceSource.UntypedReference is Slot slot))
				{
					continue;
				}
				if (reference.TrySet(slot.ActiveSelf_Field))
				{
					return true;
				}
				foreach (Component component in slot.Components)
				{
					if (reference.TrySet(component))
					{
						return true;
					}
				}
			}
		}
		// Nothing matched, so the unused undo point is discarded by destroying its slot.
		undoPoint?.Slot.Destroy();
		return false;
	}

	bool IUIGrabReceiver.TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		return TryReceive(items, grabber, eventData, in globalPoint);
	}
}
