/*
 * Lets a field be filled by dropping grabbed objects onto it. TryReceive looks through the dropped
 * items for a ReferenceProxy that points at some other slot. For the first one it finds, it opens
 * a context menu whose actions copy that slot's name, tag, position, scale, rotation or order
 * offset into the target field, depending on the field's value type. TryAssignField sets which
 * field is the target.
 */
using SkyFrost.Base;
using Elements.Core;
using FenrefenEngine.Undo;
using FenrefenEngine.UIX;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

[Category("Hidden")]
public class FieldSlotReceiver<T> : Component, UIX.IUIGrabReceiver, IFieldSlotReceiver
{
	/// <summary>
	/// The target field; TryReceive does nothing while it is empty, and the menu's choices follow
	/// its value type.
	/// </summary>
	public readonly SyncRef<IField<T>> Field;

	/// <summary>
	/// Non-generic entry point for IFieldSlotReceiver; the boolean from Field.TrySet is passed back
	/// unchanged.
	/// </summary>
	public bool TryAssignField(IField field)
	{
		return Field.TrySet(field);
	}

	public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, UIX.Canvas.InteractionData eventData, in float3 point)
	{
		// Rejects the drop when no field is set, or when the field is a conflicting sync element
		// flagged for direct access only and the local user isn't interacting directly.
		if (Field.Target == null || (Field.Target is ConflictingSyncElement { DirectAccessOnly: not false } && !InteractionHandlerExtensions.IsDirectlyInteracting(LocalUser)))
		{
			return false;
		}
		foreach (IGrabbable item in items)
		{
			// Proxies are searched in the grabbed item's slot and its children; a proxy
			// referencing this receiver's own slot is skipped.
			foreach (ReferenceProxy proxy in item.Slot.GetComponentsInChildren<ReferenceProxy>())
			{
				Slot slot;
				if (proxy.Reference.Target is Slot referencedSlot && base.Slot != referencedSlot)
				{
					slot = referencedSlot;
					// The menu is built asynchronously, so true is returned at once and the
					// remaining proxies and items are not examined.
					LocalUser.StartTask(async delegate
					{
						ContextMenu contextMenu = await LocalUser.OpenContextMenu(Field, eventData.source.Slot);
						bool hasActions = false;
						colorX green = RadiantUI_Constants.Hero.GREEN;
						colorX orange = RadiantUI_Constants.Hero.ORANGE;
						// Field.Target is read again after the await, and each action reads the
						// slot's value when it is clicked, not when the menu opened.
						switch (Field.Target)
						{
						case IField<string> stringField:
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyName".AsLocaleKey(), OfficialAssets.Graphics.Icons.General.EditText, green, delegate
							{
								stringField.Value = slot.Name;
							}).WithAutoClose();
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyTag".AsLocaleKey(), OfficialAssets.Graphics.Icons.General.BoxClosed, orange, delegate
							{
								stringField.Value = slot.Tag;
							}).WithAutoClose();
							hasActions = true;
							break;
						case IField<float3> vectorField:
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyGlobalPosition".AsLocaleKey(), OfficialAssets.Graphics.Icons.Gizmo.TransformGlobal, green, delegate
							{
								vectorField.Value = slot.GlobalPosition;
							}).WithAutoClose();
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyLocalPosition".AsLocaleKey(), OfficialAssets.Graphics.Icons.Gizmo.TransformLocal, orange, delegate
							{
								vectorField.Value = slot.LocalPosition;
							}).WithAutoClose();
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyGlobalScale".AsLocaleKey(), OfficialAssets.Graphics.Icons.Gizmo.ScalingMode, green, delegate
							{
								vectorField.Value = slot.GlobalScale;
							}).WithAutoClose();
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyLocalScale".AsLocaleKey(), OfficialAssets.Graphics.Icons.Gizmo.ScalingMode, orange, delegate
							{
								vectorField.Value = slot.LocalScale;
							}).WithAutoClose();
							hasActions = true;
							break;
						case IField<floatQ> rotationField:
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyGlobalRotation".AsLocaleKey(), OfficialAssets.Graphics.Icons.Gizmo.TransformGlobal, green, delegate
							{
								rotationField.Value = slot.GlobalRotation;
							}).WithAutoClose();
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyLocalRotation".AsLocaleKey(), OfficialAssets.Graphics.Icons.Gizmo.TransformLocal, orange, delegate
							{
								rotationField.Value = slot.LocalRotation;
							}).WithAutoClose();
							hasActions = true;
							break;
						case IField<long> longField:
							contextMenu.AddLocalActionItem("Inspector.Actions.CopyOrderOffset".AsLocaleKey(), OfficialAssets.Graphics.Icons.Inspector.Pin, green, delegate
							{
								longField.Value = slot.OrderOffset;
							}).WithAutoClose();
							hasActions = true;
							break;
						}
						// With no matching value type, for example an IField<int>, no case adds an
						// action, so the menu is closed.
						if (!hasActions)
						{
							contextMenu.Close();
						}
						contextMenu.AddItem("General.Cancel".AsLocaleKey(), null, colorX.White).WithAutoClose();
					});
					return true;
				}
			}
		}
		// No proxy pointing at another slot was found in any item.
		return false;
	}
}
