/*
 * Shows one reference field as a row of buttons and keeps its label and colour in step with it.
 * Setup builds the row and binds the edited reference, which the buttons, the label and grabbing
 * all act on. OnChanges rebuilds the label text and the button colour after each change. Grabbing
 * the row yields a proxy of the referenced element, and dropping items on it or pressing the main
 * button while holding items passes them to ReferenceReceiver to set the reference.
 */
using System;
using System.Collections.Generic;
using Elements.Quantity;
using FenrefenEngine.UIX;
using Elements.Core;
using Elements;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class RefEditor : Component, IUIGrabReceiver, IUIGrabbable
{
	protected readonly RelayRef<ISyncRef> _targetRef;

	protected readonly FieldDrive<string> _textDrive;

	protected readonly SyncRef<FenrefenEngine.UIX.Button> _button;

	// Holds the previous reference and the number of times it has been swapped; OnChanges uses
	// both to destroy the editor after too many swaps.
	private ISyncRef _lastTarget;

	private int _changes;

	bool IUIGrabReceiver.TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		return TryReceive(items, grabber, eventData, in globalPoint);
	}

	IGrabbable IUIGrabbable.TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		return TryGrab(grabber, eventData, in globalPoint);
	}

	public void Setup(ISyncRef target)
	{
		UIBuilder uiB = new UIBuilder(base.Slot);
		RadiantUI_Constants.SetupEditorStyle(uiB);
		uiB.Style.RequireLockInToPress = true;
		Setup(target, uiB);
	}

	public void Setup(ISyncRef target, UIBuilder ui)
	{
		// Opens a row that NestOut closes at the end, so the caller's builder must already be
		// positioned where the row belongs. FlexibleWidth -1 with MinWidth 24 keeps the three icon
		// buttons small, while 100 lets the main button take the remaining width.
		ui.HorizontalLayout(4f);
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = 24f;
		ui.Button("⤴").Pressed.Target = OpenInspectorButton;
		ui.Button("↑").Pressed.Target = OpenWorkerInspectorButton;
		ui.Style.FlexibleWidth = 100f;
		FenrefenEngine.UIX.Button button = ui.Button();
		button.SetupAction(SetReference);
		_button.Target = button;
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = 24f;
		ui.Button("∅").Pressed.Target = RemovePressed;
		// OnChanges drives this label text on the main button.
		Text text = button.Slot.GetComponentInChildren<Text>();
		_textDrive.Target = text.Content;
		_targetRef.Target = target;
		ui.NestOut();
	}

	public IGrabbable TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 point)
	{
		IWorldElement target = _targetRef.Target?.Target;
		if (target == null)
		{
			return null;
		}
		// The proxy is protected when the inspected slot is avatar-protected.
		return ReferenceProxy.Construct(base.World, target, ReferenceProxy.ShouldBeProtected(base.Slot));
	}

	public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 point)
	{
		return ReferenceReceiver.TryReceive(_targetRef.Target, items, grabber, eventData, in point, true);
	}

	protected override void OnChanges()
	{
		if (_targetRef.Target != _lastTarget)
		{
			// Because of the post-increment, swaps seen with _changes at 0 through 4 pass, so the
			// sixth swap destroys the editor; binding a non-null target in Setup counts as the
			// first swap.
			if (_changes++ > 4)
			{
				Destroy();
				return;
			}
			_lastTarget = _targetRef.Target;
		}
		if (_textDrive.IsLinkValid)
		{
			if (_targetRef.Target == null)
			{
				_textDrive.Target.Value = "<i>invalid</i>";
			}
			else
			{
				IWorldElement target = _targetRef.Target.Target;
				if (target == null)
				{
					_textDrive.Target.Value = "<i>null</i>";
				}
				else
				{
					Component component = target.FindNearestParent<Component>();
					Slot slot = component?.Slot ?? target.FindNearestParent<Slot>();
					string label;
					if (target is Slot targetSlot)
					{
						label = $"{targetSlot.Name} ({target.ReferenceID})";
					}
					else
					{
						// A field on a component gives "on <component> on <slot>"; a component, or
						// an element whose only parent is a slot, gives "on <slot>"; with neither
						// parent there is no suffix.
						string text = ((component != null && component != target) ? ("on " + component.Name + " on " + slot.Name) : ((slot != null) ? ("on " + slot.Name) : ""));
						if (target is SyncElement syncElement)
						{
							label = $"{syncElement.NameWithPath} {text} ({target.ReferenceID})";
						}
						else
						{
							label = $"{target.Name ?? target.GetType().Name} {text} ({target.ReferenceID})";
						}
					}
					_textDrive.Target.Value = label;
				}
			}
		}
		if (_button.Target != null)
		{
			FenrefenEngine.UIX.Button button = _button.Target;
			colorX fieldColor = MemberEditor.GetFieldColor(_targetRef.Target as ISyncElement);
			button.SetColors(in fieldColor);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void RemovePressed(IButton button, ButtonEventData eventData)
	{
		// An element flagged for direct access only ignores presses unless the local user is
		// interacting directly; SetReference uses the same guard.
		if (_targetRef.Target is ConflictingSyncElement { DirectAccessOnly: not false } && !LocalUser.IsDirectlyInteracting())
		{
			return;
		}
		if (_targetRef.Target?.Target != null)
		{
			// The undo point is taken before clearing so the old target can be restored, and
			// nothing happens when the reference is already empty.
			_targetRef.Target.CreateUndoPoint(true);
			_targetRef.Target.Target = null;
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OpenInspectorButton(IButton button, ButtonEventData eventData)
	{
		_targetRef.OpenInspectorForTargetReference();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OpenWorkerInspectorButton(IButton button, ButtonEventData eventData)
	{
		_targetRef.OpenInspectorForTargetReference(true);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SetReference(IButton button, ButtonEventData eventData)
	{
		if (_targetRef.Target is ConflictingSyncElement { DirectAccessOnly: not false } && !LocalUser.IsDirectlyInteracting())
		{
			return;
		}
		// Takes whatever the pressing source's grabber holds and passes it on as if dropped at the
		// grabber's position, with no canvas event data.
		Grabber grabber = eventData.source.Slot.TryFindGrabberWithItems();
		if (grabber != null)
		{
			TryReceive(grabber.GrabbedObjects, grabber, null, grabber.Slot.GlobalPosition);
		}
	}
}
