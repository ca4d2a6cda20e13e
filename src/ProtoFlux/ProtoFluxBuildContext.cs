/*
 * Collects the globals that a node group's build refers to. It creates one proxy manager per
 * distinct proxy through SetupProxyManager and reuses it on repeated lookups. A null proxy maps to
 * a null global.
 */
using System.Linq;
using System.Collections.Generic;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

internal class ProtoFluxBuildContext
{
	private ProtoFluxNodeGroup group;

	private ExecutionRuntime<FenrefenEngineContext> runtime;

	private Dictionary<IGlobalValueProxy, IGlobalProxyManager> _mappedGlobals = new Dictionary<IGlobalValueProxy, IGlobalProxyManager>();

	/// <summary>
	/// Keeps managers in first-mapped order, which GetGlobalsMap uses as the order of its array.
	/// </summary>
	private List<IGlobalProxyManager> _managers = new List<IGlobalProxyManager>();

	public int GlobalsCount => _mappedGlobals.Count;

	public ProtoFluxBuildContext(ProtoFluxNodeGroup group, ExecutionRuntime<FenrefenEngineContext> runtime)
	{
		this.group = group;
		this.runtime = runtime;
	}

	public Global MapGlobal(IGlobalValueProxy proxy)
	{
		if (proxy == null)
		{
			return null;
		}
		if (!_mappedGlobals.TryGetValue(proxy, out var globalManager))
		{
			globalManager = proxy.SetupProxyManager(group, runtime);
			_mappedGlobals.Add(proxy, globalManager);
			_managers.Add(globalManager);
		}
		return globalManager.Global;
	}

	public IGlobalValue[] GetGlobalsMap()
	{
		return _managers.Select((IGlobalProxyManager g) => g.GlobalValue).ToArray();
	}

	public List<IGlobalProxyManager> GetGlobalManagers()
	{
		// With nothing mapped this returns null, not an empty list.
		if (_managers.Count == 0)
		{
			return null;
		}
		List<IGlobalProxyManager> managers = _managers;
		// The list passes to the caller and the field becomes null, so later MapGlobal or
		// GetGlobalsMap calls would meet a null list.
		_managers = null;
		return managers;
	}
}
