// Replacement for ProtoFlux.Runtimes.Execution: the runtime of one node group. It holds the
// nodes and globals, passes global changes to the nodes, tells nodes about their scope and checks
// the impulse flow.
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public class ExecutionRuntime<C> : NodeRuntime where C : ExecutionContext
{
	/// <summary>The holders of the globals' values outside the runtime, by global index.</summary>
	public IGlobalValue[] GlobalValues { get; set; }

	/// <summary>Sets the global's value and tells each node reading it.</summary>
	public void UpdateGlobal<T>(Global<T> global, T value, C context)
	{
		global.Value = value;
		foreach (var reference in global.References.ToArray())
		{
			reference.NotifyChanged(context);
		}
	}

	/// <summary>Writes a value through the global's holder; false when it refuses it.</summary>
	public bool WriteGlobal<T>(Global global, T value)
	{
		if (global == null || GlobalValues == null || global.Index >= GlobalValues.Length)
		{
			return false;
		}
		return GlobalValues[global.Index] is IGlobalValue<T> holder && holder.IsWriteable && holder.SetValue(value);
	}

	public void AddedToScope(C context)
	{
		foreach (var listener in Nodes.OfType<IScopeEventListener<C>>().ToArray())
		{
			listener.AddedToScope(context);
		}
	}

	public void RemovedFromScope(C context)
	{
		foreach (var listener in Nodes.OfType<IScopeEventListener<C>>().ToArray())
		{
			listener.RemovedFromScope(context);
		}
	}

	/// <summary>
	/// Looks for a flow that continues back into itself (a loop of continuations, which would never
	/// end). Calls start flows of their own and do not count. Returns the impulse that closes the
	/// first loop found, or null.
	/// </summary>
	public ImpulseLoopError ValidateImpulseFlow()
	{
		var state = new Dictionary<IOperation, bool>();
		foreach (var node in Nodes)
		{
			for (int i = 0; i < node.OperationCount; i++)
			{
				var error = Visit(node.GetOperation(i), state, new List<IOperation>());
				if (error != null)
				{
					return error;
				}
			}
		}
		return null;
	}

	private static ImpulseLoopError Visit(IOperation operation, Dictionary<IOperation, bool> state, List<IOperation> path)
	{
		if (operation == null || state.ContainsKey(operation))
		{
			return null;
		}
		state[operation] = true;
		path.Add(operation);
		var node = (Node)operation.OwnerNode;
		foreach (int impulse in ContinuationsOf(node, operation))
		{
			var target = node.GetImpulseTarget(impulse);
			if (target != null && state.TryGetValue(target, out bool onPath) && onPath)
			{
				bool isAsync = path.Skip(path.IndexOf(target)).Any(o => o.IsAsync);
				return new ImpulseLoopError(node, impulse, isAsync);
			}
			var error = Visit(target, state, path);
			if (error != null)
			{
				return error;
			}
		}
		path.RemoveAt(path.Count - 1);
		state[operation] = false;
		return null;
	}

	/// <summary>
	/// The impulses an operation may continue the flow with: those its PossibleContinuations name,
	/// or else every continuation and resumption of the node.
	/// </summary>
	private static IEnumerable<int> ContinuationsOf(Node node, IOperation operation)
	{
		var metadata = node.Metadata;
		var field = metadata.Operations.FirstOrDefault(f => f.GetValue(node) == operation);
		var named = field?.GetCustomAttributes(typeof(PossibleContinuationsAttribute), true).Cast<PossibleContinuationsAttribute>().SelectMany(a => a.Continuations).ToList();
		for (int i = 0; i < metadata.Impulses.Count; i++)
		{
			var type = node.GetImpulseType(i);
			if (type == ImpulseType.SyncFlow || type == ImpulseType.AsyncFlow)
			{
				continue;
			}
			if (named == null || named.Count == 0 || named.Contains(metadata.Impulses[i].Name))
			{
				yield return i;
			}
		}
	}
}
