/*
 * Lets grabbed items be dropped on a UI element to drive an assigned SyncRef<T> from a matching
 * reference they carry. TryAssignReference must set the target first, and it rejects any field
 * that is not a SyncRef<T>. TryReceive searches each item's slot tree for a reference source
 * holding a SyncRef<T>. On the first match it opens a context menu offering a plain drive or a
 * write-back drive.
 */
using System.Collections.Generic;
using FenrefenEngine.UIX;
using Elements.Core;
using Elements;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Inspector" })]
public class ReferenceDriveReceiver<T> : Component, IUIGrabReceiver, IReferenceDriveReceiver where T : class, IWorldElement
{
	public readonly SyncRef<SyncRef<T>> Reference;

	bool IUIGrabReceiver.TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		return TryReceive(items, grabber, eventData, in globalPoint);
	}

	public bool TryAssignReference(ISyncRef field)
	{
		if (field is SyncRef<T> reference)
		{
			Reference.Target = reference;
			return true;
		}
		return false;
	}

	public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		if (Reference.Target == null)
		{
			return false;
		}
		foreach (IGrabbable grabbable in items)
		{
			foreach (IReferenceSource referenceSource in grabbable.Slot.GetComponentsInChildren<IReferenceSource>())
			{
				if (referenceSource.UntypedReference is SyncRef<T> sourceRef)
				{
					// The menu is built asynchronously, so true is returned before it appears;
					// each entry drives from the matched reference and then closes the menu.
					StartTask(async delegate
					{
						ContextMenu menu = await base.LocalUser.OpenContextMenu(this, eventData.source.Slot);
						ContextMenuItem driveItem = menu.AddItem("Inspector.Fields.Drive".AsLocaleKey(), OfficialAssets.Graphics.Icons.ProtoFlux.Drive);
						ContextMenuItem writeBackItem = menu.AddItem("Inspector.Fields.DriveWriteBack".AsLocaleKey(), OfficialAssets.Graphics.Icons.ProtoFlux.Drive);
						driveItem.Button.LocalPressed += (IButton button, ButtonEventData data) =>
						{
							Reference.Target.DriveFrom(sourceRef);
							base.LocalUser.CloseContextMenu(this);
						};
						writeBackItem.Button.LocalPressed += (IButton button, ButtonEventData data) =>
						{
							Reference.Target.DriveFrom(sourceRef, true);
							base.LocalUser.CloseContextMenu(this);
						};
					});
					return true;
				}
			}
		}
		return false;
	}
}
