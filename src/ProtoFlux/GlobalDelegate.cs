/*
 * Exposes a synced delegate field as a writable ProtoFlux global value. SetupProxyManager pairs
 * this component with a runtime global registered under its slot name. The component reports
 * changes to the delegate field through OnValueChanged and its own destruction through OnRemoved.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

[Category([
	"ProtoFlux"
])]
public class GlobalDelegate<T> : Component, IGlobalValueProxy<T>, IGlobalValueProxy, IChangeable, IWorldElement, IGlobalValue<T>, IGlobalValue where T : System.Delegate
{
	public readonly SyncDelegate<T> Delegate;

	public object BoxedValue => Delegate.Target;

	public IWorldElement ValueElement => Delegate;

	public bool TrySetValue(object value)
	{
		// A value that is not a delegate becomes null through the as cast before TrySet receives
		// it.
		return Delegate.TrySet(value as System.Delegate);
	}

	public event Action<IGlobalValueProxy> OnValueChanged;

	public event Action<IGlobalValueProxy> OnRemoved;

	public void Clear()
	{
		Delegate.Target = null;
	}

	public T Value => Delegate.Target;

	public bool IsWriteable => true;

	public Type ValueType => typeof(T);

	public IGlobalProxyManager SetupProxyManager(ProtoFluxNodeGroup group, NodeRuntime runtime)
	{
		return new GlobalProxyManager<T>(runtime.AddGlobal<T>(base.Slot.Name), this, this, group);
	}

	public bool SetValue(T newValue)
	{
		Delegate.Target = newValue;
		return true;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		// Subscribing in OnAwake makes later changes to the field, including SetValue and Clear,
		// reach OnValueChanged.
		Delegate.Changed += Delegate_OnValueChange;
	}

	private void Delegate_OnValueChange(IChangeable syncField)
	{
		this.OnValueChanged?.Invoke(this);
	}

	protected override void OnDestroy()
	{
		// Listeners hear of the removal before the base destruction runs.
		this.OnRemoved?.Invoke(this);
		base.OnDestroy();
	}
}
