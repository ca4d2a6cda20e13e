// Replacement for ProtoFlux.Runtimes.Execution: the dispatchers of a node group. Events run later
// at the path they were scheduled for; changes run the change listeners whose inputs may have
// changed; updates run every update of the world.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

internal static class PathHelper
{
	public static bool Same(NodeContextPath a, NodeContextPath b)
	{
		if (a.PathLength != b.PathLength)
		{
			return false;
		}
		for (int i = 0; i < a.PathLength; i++)
		{
			if (a[i] != b[i])
			{
				return false;
			}
		}
		return true;
	}

	public static List<Exception> Run(List<Exception> errors, Action action)
	{
		try
		{
			action();
		}
		catch (Exception ex)
		{
			(errors ??= new List<Exception>()).Add(ex);
		}
		return errors;
	}

	public static void Throw(List<Exception> errors)
	{
		if (errors != null)
		{
			throw new AggregateException(errors);
		}
	}
}

public class ExecutionEventDispatcher<C> where C : ExtendedExecutionContext<C>
{
	private readonly record struct ScheduledEvent(NodeContextPath Path, Delegate Action, object Argument);

	private List<ScheduledEvent> _events = new List<ScheduledEvent>();

	private readonly Action _firstScheduled;

	/// <param name="firstScheduled">Called when an event is scheduled while none is pending.</param>
	public ExecutionEventDispatcher(Action firstScheduled)
	{
		_firstScheduled = firstScheduled;
	}

	public bool HasEvents
	{
		get
		{
			lock (_events)
			{
				return _events.Count > 0;
			}
		}
	}

	/// <param name="replaceExisting">When the same action is already pending for the path, it
	/// runs once, at its first place.</param>
	public void ScheduleEvent(NodeContextPath path, Action<C> action, bool replaceExisting = false)
	{
		Schedule(new ScheduledEvent(path, action, null), replaceExisting);
	}

	/// <param name="replaceExisting">When the same action is already pending for the path, it
	/// runs once, at its first place, with the newest argument.</param>
	public void ScheduleEvent(NodeContextPath path, Action<C, object> action, object argument, bool replaceExisting = false)
	{
		Schedule(new ScheduledEvent(path, action, argument), replaceExisting);
	}

	private void Schedule(ScheduledEvent scheduled, bool replaceExisting)
	{
		bool first;
		lock (_events)
		{
			if (replaceExisting)
			{
				int index = _events.FindIndex(e => e.Action.Equals(scheduled.Action) && PathHelper.Same(e.Path, scheduled.Path));
				if (index >= 0)
				{
					_events[index] = scheduled;
					return;
				}
			}
			first = _events.Count == 0;
			_events.Add(scheduled);
		}
		if (first)
		{
			_firstScheduled?.Invoke();
		}
	}

	/// <summary>Runs the pending events; events they schedule wait for the next run.</summary>
	public void RunEvents(C context)
	{
		List<ScheduledEvent> events;
		lock (_events)
		{
			events = _events;
			_events = new List<ScheduledEvent>();
		}
		List<Exception> errors = null;
		foreach (var e in events)
		{
			context.SetContextPath(e.Path);
			errors = PathHelper.Run(errors, () =>
			{
				if (e.Action is Action<C> action)
				{
					action(context);
				}
				else
				{
					((Action<C, object>)e.Action)(context, e.Argument);
				}
			});
		}
		PathHelper.Throw(errors);
	}
}

public class ExecutionChangesDispatcher<C> where C : ExtendedExecutionContext<C>
{
	private readonly Dictionary<IOutput, List<IExecutionChangeListener<C>>> _listeners = new Dictionary<IOutput, List<IExecutionChangeListener<C>>>();

	private readonly List<IExecutionChangeListener<C>> _continuous = new List<IExecutionChangeListener<C>>();

	private List<ElementPath<INode>> _pending = new List<ElementPath<INode>>();

	private readonly Action _firstChange;

	/// <param name="firstChange">Called when a change is marked while none is pending.</param>
	public ExecutionChangesDispatcher(Action firstChange)
	{
		_firstChange = firstChange;
	}

	/// <summary>Whether some listener depends on an output that may change at any time.</summary>
	public bool HasContinuousChanges => _continuous.Count > 0;

	/// <summary>
	/// Finds, for each change listener among the nodes, the outputs its listened inputs depend on
	/// (through the inputs of the nodes computing them), and marks every listener changed so it
	/// runs once with the graph as it now is.
	/// </summary>
	public void RebuildTracking(IEnumerable<INode> nodes)
	{
		_listeners.Clear();
		_continuous.Clear();
		foreach (var listener in nodes.OfType<IExecutionChangeListener<C>>())
		{
			var node = (Node)(INode)listener;
			var visited = new HashSet<IOutput>();
			bool continuous = false;
			foreach (int input in node.Metadata.ListenedInputs)
			{
				continuous |= Collect(node.GetInputSource(input), visited);
			}
			foreach (var output in visited)
			{
				if (!_listeners.TryGetValue(output, out var list))
				{
					_listeners.Add(output, list = new List<IExecutionChangeListener<C>>());
				}
				list.Add(listener);
			}
			if (continuous)
			{
				_continuous.Add(listener);
			}
			MarkChanged(listener, default);
		}
	}

	private static bool Collect(IOutput output, HashSet<IOutput> visited)
	{
		if (output == null || !visited.Add(output) || output.OwnerNode is not Node owner)
		{
			return false;
		}
		bool continuous = owner.Metadata.IsContinuouslyChanging;
		foreach (var source in owner.AllInputSources())
		{
			continuous |= Collect(source, visited);
		}
		return continuous;
	}

	public void MarkChanged(INode listener, NodeContextPath path)
	{
		bool first;
		lock (_pending)
		{
			if (_pending.Any(p => p.Element == listener && PathHelper.Same(p.Path, path)))
			{
				return;
			}
			first = _pending.Count == 0;
			_pending.Add(new ElementPath<INode>(listener, path));
		}
		if (first)
		{
			_firstChange?.Invoke();
		}
	}

	/// <summary>Marks changed every listener that depends on the output.</summary>
	public void OutputChanged(ElementPath<IOutput> element)
	{
		if (_listeners.TryGetValue(element.Element, out var list))
		{
			foreach (var listener in list)
			{
				MarkChanged(listener, element.Path);
			}
		}
	}

	/// <summary>Runs Changed once on each marked listener and, when asked, on the continuous ones.</summary>
	public void RunChanges(C context, bool includeContinuous)
	{
		List<ElementPath<INode>> pending;
		lock (_pending)
		{
			pending = _pending;
			_pending = new List<ElementPath<INode>>();
		}
		if (includeContinuous)
		{
			foreach (var listener in _continuous)
			{
				if (!pending.Any(p => p.Element == listener && p.Path.PathLength == 0))
				{
					pending.Add(new ElementPath<INode>(listener, default));
				}
			}
		}
		List<Exception> errors = null;
		foreach (var change in pending)
		{
			if (change.Element is IExecutionChangeListener<C> listener)
			{
				context.SetContextPath(change.Path);
				errors = PathHelper.Run(errors, () => listener.Changed(context));
			}
		}
		PathHelper.Throw(errors);
	}
}

public class ExecutionUpdatesDispatcher<C> where C : ExtendedExecutionContext<C>
{
	private readonly List<(ElementPath<INode> Node, Action<C> Update)> _updates = new List<(ElementPath<INode>, Action<C>)>();

	private readonly Action _updatesChanged;

	/// <param name="updatesChanged">Called when HasUpdates may have changed.</param>
	public ExecutionUpdatesDispatcher(Action updatesChanged)
	{
		_updatesChanged = updatesChanged;
	}

	public bool HasUpdates => _updates.Count > 0;

	public void RegisterUpdate(INode node, NodeContextPath path, Action<C> update)
	{
		_updates.Add((new ElementPath<INode>(node, path), update));
		_updatesChanged?.Invoke();
	}

	public void UnregisterUpdate(INode node, NodeContextPath path)
	{
		_updates.RemoveAll(u => u.Node.Element == node && PathHelper.Same(u.Node.Path, path));
		_updatesChanged?.Invoke();
	}

	public void RunUpdates(C context)
	{
		List<Exception> errors = null;
		foreach (var (node, update) in _updates.ToArray())
		{
			context.SetContextPath(node.Path);
			errors = PathHelper.Run(errors, () => update(context));
		}
		PathHelper.Throw(errors);
	}
}
