/*
 * Shows one synced delegate as an inspector row with three buttons. The first opens the inspector
 * for the reference, the middle one is labelled with the delegate, and "∅" clears it. Setup builds
 * the row, links _textDrive to the middle button's text and stores the delegate in
 * _targetDelegate. OnChanges then keeps the text and button colors current. Dragging works both
 * ways: TryGrab wraps the current delegate in a new DelegateProxy, and TryReceive assigns the
 * delegate from a dropped proxy. Receiving and clearing are refused for a direct-access-only
 * conflicting element unless the local user is directly interacting.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class DelegateEditor : Component, IUIGrabReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IUIGrabbable
{
	protected RelayRef<ISyncDelegate> _targetDelegate;

	protected FieldDrive<string> _textDrive;

	protected SyncRef<Button> _button;

	public void Setup(ISyncDelegate target)
	{
		UIBuilder ui = new UIBuilder(Slot, null);
		RadiantUI_Constants.SetupEditorStyle(ui, false);
		ui.HorizontalLayout(4f, 0f, default(Alignment?));
		// The style is set before each button is made. The two side buttons use a flexible width
		// of -1 and a minimum of 24, while the middle button's 100 lets it take the remaining
		// width.
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = 24f;
		ui.Button("⤴").Pressed.Target = new ButtonEventHandler(OpenInspectorButton);
		ui.Style.FlexibleWidth = 100f;
		Button button = ui.Button();
		_button.Target = button;
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = 24f;
		ui.Button("∅").Pressed.Target = new ButtonEventHandler(RemovePressed);
		// The first Text under the middle button is its label. _textDrive drives that label's
		// content.
		Text label = button.Slot.GetComponentInChildren<Text>(null, false, false);
		_textDrive.Target = label.Content;
		_targetDelegate.Target = target;
	}

	public IGrabbable TryGrab(Component grabber, Canvas.InteractionData eventData, in float3 point)
	{
		Delegate @delegate = _targetDelegate.Target?.Method;
		if (@delegate == null)
		{
			return null;
		}
		// The first generic argument of the member's runtime type, such as T in SyncDelegate<T>,
		// picks the DelegateProxy<T> whose static Construct is called through reflection with the
		// world and delegate.
		Type[] genericArguments = _targetDelegate.Target.GetType().GetGenericArguments();
		return typeof(DelegateProxy<>).MakeGenericType(genericArguments[0]).GetMethod("Construct", BindingFlags.Static | BindingFlags.Public).Invoke(null, new object[2] { World, @delegate }) as IGrabbable;
	}

	public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 point)
	{
		if (_targetDelegate.Target == null)
		{
			return false;
		}
		if (_targetDelegate.Target is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly && !LocalUser.IsDirectlyInteracting())
		{
			return false;
		}
		foreach (IGrabbable item in items)
		{
			// Each grabbed item's slot and its children are searched. The first proxy with a
			// delegate that TrySet accepts ends the search with true.
			foreach (IDelegateProxy proxy in item.Slot.GetComponentsInChildren<IDelegateProxy>(null, false, false))
			{
				if (proxy.UntypedDelegate != null && _targetDelegate.Target.TrySet(proxy.UntypedDelegate))
				{
					return true;
				}
			}
		}
		return false;
	}

	protected override void OnChanges()
	{
		// Label cases: "invalid" with no target, "null" with no method, "(static)" with no target
		// object. Otherwise it shows the method name, the target type, the nearest parent slot's
		// name and the reference ID.
		if (_textDrive.IsLinkValid)
		{
			if (_targetDelegate.Target == null)
			{
				_textDrive.Target.Value = "<i>invalid</i>";
			}
			else
			{
				ISyncDelegate target = _targetDelegate.Target;
				if (target.Method == null)
				{
					_textDrive.Target.Value = "<i>null</i>";
				}
				else if (target.Target == null)
				{
					_textDrive.Target.Value = $"{target.Method} (static)";
				}
				else
				{
					Slot slot = target.Target.FindNearestParent<Slot>(null);
					IField<string> textField = _textDrive.Target;
					textField.Value = $"{target.MethodName} on {target.Target.GetType().Name} on {slot?.Name} ({target.Target.ReferenceID})";
				}
			}
		}
		if (_button.Target != null)
		{
			Button button = _button.Target;
			// The field color comes from the target cast to ISyncElement, which is null when there
			// is no target or it is not one.
			colorX fieldColor = MemberEditor.GetFieldColor(_targetDelegate.Target as ISyncElement);
			button.SetColors(in fieldColor);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void RemovePressed(IButton button, ButtonEventData eventData)
	{
		if (_targetDelegate.Target is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly && !LocalUser.IsDirectlyInteracting())
		{
			return;
		}
		// Writes happen only when the method or target is set, so an already empty delegate is
		// left untouched.
		if (_targetDelegate.Target?.Target != null || _targetDelegate.Target?.Method != null)
		{
			_targetDelegate.Target.Method = null;
			_targetDelegate.Target.Target = null;
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OpenInspectorButton(IButton button, ButtonEventData eventData)
	{
		InspectorHelper.OpenInspectorForTargetReference(_targetDelegate, false);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		_targetDelegate = new RelayRef<ISyncDelegate>();
		_textDrive = new FieldDrive<string>();
		_button = new SyncRef<Button>();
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
			return _targetDelegate;
		case 4:
			return _textDrive;
		case 5:
			return _button;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static DelegateEditor __New()
	{
		return new DelegateEditor();
	}
}
