using System;
using System.Collections.Generic;
using System.Reflection;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// A set of connected node components and the runtime built from them. The group owns the
/// runtime's scope (the nodes' stored state) and its event, change and update dispatchers, and
/// tells its <see cref="ProtoFluxController"/> when it has something to run.
/// </summary>
public class ProtoFluxNodeGroup : IDisposable
{
	private static readonly MethodInfo loadGlobal = typeof(ProtoFluxNodeGroup).GetMethod(nameof(LoadGlobal), BindingFlags.NonPublic | BindingFlags.Static);

	private readonly List<ProtoFluxNode> _nodes = new List<ProtoFluxNode>();

	private readonly Dictionary<INode, ProtoFluxNode> _components = new Dictionary<INode, ProtoFluxNode>();

	private ExecutionRuntime<FenrefenEngineContext> _runtime;

	private List<IGlobalProxyManager> _globalManagers;

	private bool _globalsDirty;

	private bool _registeredForUpdates;

	public ProtoFluxController Controller { get; }

	public World World => Controller.World;

	public IReadOnlyList<ProtoFluxNode> Nodes => _nodes;

	public ExecutionScope SharedScope { get; private set; }

	public ExecutionEventDispatcher<FenrefenEngineContext> EventDispatcher { get; private set; }

	public ExecutionChangesDispatcher<FenrefenEngineContext> ChangesDispatcher { get; private set; }

	public ExecutionUpdatesDispatcher<FenrefenEngineContext> UpdatesDispatcher { get; private set; }

	/// <summary>A group whose nodes all left it is disposed by the controller.</summary>
	public bool ShouldBeRemoved => _nodes.Count == 0;

	public bool RegisteredForContinuousChanges { get; private set; }

	/// <summary>How many times the group was built.</summary>
	public int RebuildCount { get; private set; }

	/// <summary>The loop of continuations found when the group was last built; null when there is none.</summary>
	public ImpulseLoopError LastImpulseFlowError { get; private set; }

	/// <summary>Whether the group is built and its flows end (no continuation loops back).</summary>
	public bool IsValid => _runtime != null && LastImpulseFlowError == null;

	public bool IsDisposed { get; private set; }

	public ProtoFluxNodeGroup(ProtoFluxController controller)
	{
		Controller = controller;
	}

	internal void AddNode(ProtoFluxNode node)
	{
		_nodes.Add(node);
	}

	/// <summary>A group left empty is handed to the controller, which removes it.</summary>
	internal void RemoveNode(ProtoFluxNode node)
	{
		if (_nodes.Remove(node) && _nodes.Count == 0)
		{
			Controller.RegisterDirtyGroup(this);
		}
	}

	/// <summary>Makes every node regroup on the controller's next rebuild.</summary>
	public void MarkNodesForRebuild()
	{
		foreach (ProtoFluxNode node in _nodes.ToArray())
		{
			node.MarkForRebuild();
		}
	}

	public void MarkChangeTrackingDirty()
	{
		Controller.ScheduleGroupTrackingRebuild(this);
	}

	/// <summary>A global proxy changed its value: the runtime takes it on the next changes pass.</summary>
	public void MarkGlobalsDirty()
	{
		_globalsDirty = true;
		Controller.RegisterChange(this);
	}

	/// <summary>The component the given runtime node belongs to.</summary>
	public Component GetRootContainer(IMappableNode node, FenrefenEngineContext context)
	{
		if (!_components.TryGetValue(node, out ProtoFluxNode component))
		{
			throw new InvalidOperationException($"Node {node} is not part of this group");
		}
		return component;
	}

	public ProtoFluxNode GetNestedNodeProxy(IExecutionNestedNode node)
	{
		_components.TryGetValue(node, out ProtoFluxNode component);
		return component;
	}

	/// <summary>
	/// Builds a new runtime from the nodes: a runtime node for each component, wired as the
	/// components are, with the globals their proxies hold. Then the nodes enter the scope and the
	/// change listeners are tracked and run once.
	/// </summary>
	public void Rebuild()
	{
		TearDown();
		ExecutionRuntime<FenrefenEngineContext> runtime = new ExecutionRuntime<FenrefenEngineContext>();
		SharedScope = new ExecutionScope(runtime);
		EventDispatcher = new ExecutionEventDispatcher<FenrefenEngineContext>(() => Controller.RegisterEvent(this));
		ChangesDispatcher = new ExecutionChangesDispatcher<FenrefenEngineContext>(() => Controller.RegisterChange(this));
		UpdatesDispatcher = new ExecutionUpdatesDispatcher<FenrefenEngineContext>(UpdateRegistrations);
		_components.Clear();
		foreach (ProtoFluxNode node in _nodes)
		{
			Node instance = node.CreateInstance();
			runtime.AddNode(instance);
			_components.Add(instance, node);
		}
		ProtoFluxBuildContext build = new ProtoFluxBuildContext(this, runtime);
		foreach (ProtoFluxNode node in _nodes)
		{
			node.ConnectInstance(build);
		}
		runtime.GlobalValues = build.GetGlobalsMap();
		_globalManagers = build.GetGlobalManagers();
		_runtime = runtime;
		RebuildCount++;
		LastImpulseFlowError = runtime.ValidateImpulseFlow();
		if (LastImpulseFlowError != null)
		{
			UniLog.Warning($"ProtoFlux group in {World}: {LastImpulseFlowError}");
		}
		Run(context =>
		{
			if (_globalManagers != null)
			{
				foreach (IGlobalProxyManager manager in _globalManagers)
				{
					loadGlobal.MakeGenericMethod(manager.Global.ValueType).Invoke(null, new object[] { runtime, manager, context });
				}
			}
			runtime.AddedToScope(context);
		});
		RebuildChangeTracking();
	}

	private static void LoadGlobal<T>(ExecutionRuntime<FenrefenEngineContext> runtime, IGlobalProxyManager manager, FenrefenEngineContext context)
	{
		runtime.UpdateGlobal((Global<T>)manager.Global, ((IGlobalValue<T>)manager.GlobalValue).Value, context);
	}

	/// <summary>
	/// Finds again which outputs each change listener depends on; listeners depending on outputs
	/// that change all the time make the group run its changes every update.
	/// </summary>
	public void RebuildChangeTracking()
	{
		if (_runtime == null)
		{
			return;
		}
		ChangesDispatcher.RebuildTracking(_runtime.Nodes);
		bool continuous = ChangesDispatcher.HasContinuousChanges;
		if (continuous != RegisteredForContinuousChanges)
		{
			RegisteredForContinuousChanges = continuous;
			if (continuous)
			{
				Controller.RegisterGroupForContinuousChanges(this);
			}
			else
			{
				Controller.UnregisterGroupFromContinuousChanges(this);
			}
		}
	}

	private void UpdateRegistrations()
	{
		bool updates = UpdatesDispatcher?.HasUpdates ?? false;
		if (updates != _registeredForUpdates)
		{
			_registeredForUpdates = updates;
			if (updates)
			{
				Controller.RegisterGroupForUpdates(this);
			}
			else
			{
				Controller.UnregisterGroupFromUpdates(this);
			}
		}
	}

	public void RunNodeEvents()
	{
		Run(context => EventDispatcher.RunEvents(context));
	}

	public void RunNodeUpdates()
	{
		Run(context => UpdatesDispatcher.RunUpdates(context));
	}

	/// <summary>
	/// Takes on changed global values (marking changed what the nodes reading them give), then
	/// runs the change listeners.
	/// </summary>
	public void RunNodeChanges()
	{
		Run(context =>
		{
			if (_globalsDirty && _globalManagers != null)
			{
				_globalsDirty = false;
				foreach (IGlobalProxyManager manager in _globalManagers)
				{
					if (manager.IsDirty)
					{
						manager.UpdateValue(_runtime, context);
						GlobalChanged(manager.Global);
					}
				}
			}
			ChangesDispatcher.RunChanges(context, RegisteredForContinuousChanges);
		});
	}

	/// <summary>The outputs of the nodes reading a global may give other values once it changed.</summary>
	private void GlobalChanged(Global global)
	{
		foreach (INode instance in _components.Keys)
		{
			Node node = (Node)instance;
			for (int i = 0; i < node.Metadata.GlobalRefs.Count; i++)
			{
				if (node.GetGlobalRefBinding(i) != global)
				{
					continue;
				}
				for (int j = 0; j < node.OutputCount; j++)
				{
					ChangesDispatcher.OutputChanged(new ElementPath<IOutput>(node.GetOutput(j), default));
				}
			}
		}
	}

	/// <summary>Evaluates a node's input now, in a context of this group; default when that fails.</summary>
	public T EvaluateImmediatelly<T>(ValueInput<T> input) where T : unmanaged
	{
		T value = default;
		Run(context => value = input.Evaluate(context));
		return value;
	}

	public T EvaluateImmediatelly<T>(ObjectInput<T> input)
	{
		T value = default;
		Run(context => value = input.Evaluate(context));
		return value;
	}

	/// <summary>
	/// Runs an action now (an impulse the engine or a hooked field starts, for instance) with a
	/// context of this group at the given path of nested nodes.
	/// </summary>
	public void ExecuteImmediatelly(NodeContextPath path, Action<FenrefenEngineContext> action)
	{
		Run(context =>
		{
			context.SetContextPath(path);
			action(context);
		});
	}

	/// <summary>
	/// Runs an action with a context of this group, returning the context to the pool afterwards.
	/// Errors are logged.
	/// </summary>
	private void Run(Action<FenrefenEngineContext> action)
	{
		if (_runtime == null || IsDisposed)
		{
			return;
		}
		FenrefenEngineContext context = Controller.BorrowContext(this);
		try
		{
			action(context);
		}
		catch (Exception ex)
		{
			UniLog.Error($"Exception running ProtoFlux group in {World}:\n{ex}");
		}
		finally
		{
			Controller.ReturnContext(ref context);
		}
	}

	private void TearDown()
	{
		if (_runtime == null)
		{
			return;
		}
		ExecutionRuntime<FenrefenEngineContext> runtime = _runtime;
		Run(context => runtime.RemovedFromScope(context));
		_runtime = null;
		if (_globalManagers != null)
		{
			foreach (IGlobalProxyManager manager in _globalManagers)
			{
				manager.Dispose();
			}
			_globalManagers = null;
		}
		if (_registeredForUpdates)
		{
			_registeredForUpdates = false;
			Controller.UnregisterGroupFromUpdates(this);
		}
		if (RegisteredForContinuousChanges)
		{
			RegisteredForContinuousChanges = false;
			Controller.UnregisterGroupFromContinuousChanges(this);
		}
	}

	public void Dispose()
	{
		TearDown();
		IsDisposed = true;
	}

	public override string ToString()
	{
		return $"ProtoFluxNodeGroup ({_nodes.Count} nodes) in {World}";
	}
}
