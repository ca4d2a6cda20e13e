/*
 * Tracks one typed global whose value arrives through a proxy, and writes it into the ProtoFlux
 * runtime only after a change. Proxy change events set a dirty flag and notify the node group. A
 * later UpdateValue call pushes the value and clears the flag.
 */
using System;
using System.Linq;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.Store;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux;

internal class GlobalProxyManager<T> : IGlobalProxyManager
{
	public Global<T> Global { get; private set; }

	public IGlobalValue<T> GlobalValue { get; private set; }

	public IGlobalValueProxy<T> Proxy { get; private set; }

	public ProtoFluxNodeGroup Group { get; private set; }

	public bool IsDirty { get; private set; }

	public int Index => Global.Index;

	public GlobalProxyManager(Global<T> global, IGlobalValue<T> value, IGlobalValueProxy<T> proxy, ProtoFluxNodeGroup group)
	{
		Global = global;
		GlobalValue = value;
		Proxy = proxy;
		Group = group;
		proxy.OnValueChanged += OnValueChanged;
		proxy.OnRemoved += OnValueRemoved;
	}

	private void OnValueChanged(IGlobalValueProxy obj)
	{
		IsDirty = true;
		Group.MarkGlobalsDirty();
	}

	private void OnValueRemoved(IGlobalValueProxy proxy)
	{
	}

	/// <summary>
	/// Throws unless dirty. It reads GlobalValue at call time, so several changes before one call
	/// become a single runtime update.
	/// </summary>
	public void UpdateValue(ExecutionRuntime<FenrefenEngineContext> runtime, FenrefenEngineContext context)
	{
		if (!IsDirty)
		{
			throw new InvalidOperationException("Value is not dirty!");
		}
		runtime.UpdateGlobal(Global, GlobalValue.Value, context);
		IsDirty = false;
	}

	Global IGlobalProxyManager.Global => Global;

	IGlobalValue IGlobalProxyManager.GlobalValue => GlobalValue;

	/// <summary>
	/// Equality compares only the Global references. CompareTo orders managers by global index.
	/// </summary>
	public bool Equals(IGlobalProxyManager other)
	{
		return Global == other.Global;
	}

	public int CompareTo(IGlobalProxyManager other)
	{
		return Index.CompareTo(other.Index);
	}

	/// <summary>
	/// Unhooks both handlers the constructor attached.
	/// </summary>
	public void Dispose()
	{
		Proxy.OnValueChanged -= OnValueChanged;
		Proxy.OnRemoved -= OnValueRemoved;
	}
}
