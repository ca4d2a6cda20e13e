/*
 * Edits a global value reference of a node through a proxy component. TargetGlobalRef points at a
 * sync ref, and EnsureProxy fills that ref on demand with a GlobalValue<T> or GlobalReference<T>
 * attached to the node's slot. OnChanges refreshes the label, color and proxy source from whatever
 * the ref currently holds. Items dropped on the proxy, label edits for strings, and button presses
 * for bool or string values all write into that component, creating it first if needed.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;
using static FenrefenEngine.UIX.Canvas;

namespace FenrefenEngine.ProtoFlux;

[Category("Hidden")]
public class ProtoFluxGlobalRefProxy : ProtoFluxRefProxy, IUIGrabReceiver
{
	public readonly RelayRef<ISyncRef> TargetGlobalRef;

	protected readonly RelayRef<IGlobalValueProxy> _currentProxy;

	internal void BuildUI(Text label, UIBuilder ui, ISyncRef globalRef)
	{
		// Makes the label's slot a reference source for this proxy, then stores the edited ref and
		// wires the base button to OnProxyButtonPressed.
		label.Slot.AttachComponent<ReferenceProxySource>().Reference.Target = this;
		TargetGlobalRef.Target = globalRef;
		BuildBaseUI(label, ui).SetupAction(OnProxyButtonPressed);
	}

	public float? GetReceiveDistance(IGrabbable grabbable, Grabber grabber)
	{
		return null;
	}

	public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, InteractionData eventData, in float3 globalPoint)
	{
		// The proxy component is created before any item is inspected, so it exists even when no
		// dropped item is accepted.
		IGlobalValueProxy globalValueProxy = EnsureProxy();
		foreach (IGrabbable grabbable in items)
		{
			// For each grabbed item, reference sources are tried before value sources, and the
			// first value that TrySetValue accepts ends the search with true.
			foreach (IReferenceSource referenceSource in grabbable.Slot.GetComponentsInChildren<IReferenceSource>())
			{
				if (referenceSource.UntypedReference != null && globalValueProxy.TrySetValue(referenceSource.UntypedReference))
				{
					return true;
				}
			}
			foreach (IValueSource valueSource in grabbable.Slot.GetComponentsInChildren<IValueSource>())
			{
				if (globalValueProxy.TrySetValue(valueSource.BoxedValue))
				{
					return true;
				}
			}
		}
		return false;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// The hook body only acts when ValueType is string: it writes the text into the
		// GlobalValue<string> and mirrors it onto the label. For any other type it does nothing.
		_label.SetupValueSetHook(delegate(IField<string> field, string value)
		{
			if (!(ValueType.Value != typeof(string)))
			{
				GlobalValue<string> globalValue = (GlobalValue<string>)EnsureProxy();
				globalValue.Value.Value = value;
				_label.Target.Value = value;
			}
		});
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// If the ref is unset or holds something that is not a global value proxy, null flows into
		// every update below.
		IGlobalValueProxy globalValueProxy = TargetGlobalRef.Target?.Target as IGlobalValueProxy;
		_currentProxy.Target = globalValueProxy;
		UpdateLabel(globalValueProxy?.BoxedValue.ToStringWrap()?.ToString());
		UpdateColor(MemberEditor.GetFieldColor(globalValueProxy?.ValueElement as ISyncElement));
		UpdateProxySource(globalValueProxy?.BoxedValue as IWorldElement);
	}

	public IGlobalValueProxy EnsureProxy()
	{
		// Reuses an existing proxy. Otherwise world-element types such as Slot get
		// GlobalReference<T> and all other types get GlobalValue<T>, closed over ValueType. The
		// new component is attached to the node's slot and stored in the ref, and the method
		// throws if the ref rejects it.
		IGlobalValueProxy globalValueProxy = TargetGlobalRef.Target.Target as IGlobalValueProxy;
		if (globalValueProxy != null)
		{
			return globalValueProxy;
		}
		if (typeof(IWorldElement).IsAssignableFrom(ValueType.Value))
		{
			globalValueProxy = (IGlobalValueProxy)Node.Target.Slot.AttachComponent(typeof(GlobalReference<>).MakeGenericType(ValueType.Value));
		}
		else
		{
			globalValueProxy = (IGlobalValueProxy)Node.Target.Slot.AttachComponent(typeof(GlobalValue<>).MakeGenericType(ValueType.Value));
		}
		if (!TargetGlobalRef.Target.TrySet(globalValueProxy))
		{
			throw new InvalidOperationException("Unable to assign proxy target");
		}
		return globalValueProxy;
	}

	protected override void Clear()
	{
		(TargetGlobalRef.Target?.Target as IGlobalValueProxy)?.Clear();
	}

	[SyncMethod(typeof(Delegate), null)]
	public void OnProxyButtonPressed(IButton button, ButtonEventData eventData)
	{
		// World-element types get no button editor here; they are set by dropping items through
		// TryReceive.
		if (typeof(IWorldElement).IsAssignableFrom(ValueType.Value))
		{
			return;
		}
		IGlobalValueProxy globalValueProxy = EnsureProxy();
		if (ValueType.Value == typeof(bool))
		{
			// For bool, a single ButtonToggle on the button is bound to the global value's Value
			// field, so clicks flip it.
			button.Slot.EnsureSingleComponent<ButtonToggle>().TargetValue.Target = ((GlobalValue<bool>)globalValueProxy).Value;
		}
		if (ValueType.Value == typeof(string))
		{
			// For string, a single TextField is ensured and bound to the button's child Text;
			// focus is requested only when the field already existed before this press.
			TextField textField = button.Slot.EnsureSingleComponent<TextField>(out var _exists, out var _aggregate);
			textField.Text = button.Slot.GetComponentInChildren<Text>();
			if (_exists)
			{
				textField.Editor.Target.Focus();
			}
		}
	}
}
