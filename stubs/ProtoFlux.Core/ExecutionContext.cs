// Replacement for ProtoFlux.Runtimes.Execution: the execution context, which runs flows of
// operations, evaluates inputs and carries the values written to outputs during an execution.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ProtoFlux.Core;

namespace ProtoFlux.Runtimes.Execution;

public class ExecutionContext
{
	/// <summary>Nested operation runs and evaluations deeper than this abort the execution.</summary>
	public const int MAX_EXECUTION_DEPTH = 1024;

	private readonly Dictionary<IOutput, object> _outputValues = new Dictionary<IOutput, object>();

	private NodeContextPath _path;

	/// <summary>The scope whose stores and globals the nodes of this execution use.</summary>
	public ExecutionScope SharedScope { get; set; }

	public ExecutionScope CurrentScope => SharedScope;

	/// <summary>Once set, the running flows stop at their next operation.</summary>
	public bool AbortExecution { get; set; }

	public int ExecutionDepth { get; private set; }

	public void ClearExecutionDepth()
	{
		ExecutionDepth = 0;
		_outputValues.Clear();
		_path = default;
	}

	/// <summary>The path of nested nodes this context currently executes in.</summary>
	public NodeContextPath CaptureContextPath()
	{
		return _path;
	}

	/// <summary>Makes the context execute at the given path, as events scheduled for it do.</summary>
	public void SetContextPath(NodeContextPath path)
	{
		_path = path;
	}

	public void WriteOutput<T>(IOutput output, T value)
	{
		_outputValues[output] = value;
	}

	public T ReadOutput<T>(IOutput output)
	{
		return _outputValues.TryGetValue(output, out var value) && value is T typed ? typed : default;
	}

	/// <summary>
	/// Gives the source's value, or defaultValue when there is no source or its value is of another
	/// type.
	/// </summary>
	public T Evaluate<T>(IOutput source, T defaultValue)
	{
		if (source == null)
		{
			return defaultValue;
		}
		EnterDepth();
		try
		{
			if (source is ITypedOutput<T> typed)
			{
				return typed.Evaluate(this);
			}
			object value = source.EvaluateObject(this);
			if (value == null)
			{
				return default;
			}
			return value is T result ? result : defaultValue;
		}
		finally
		{
			ExecutionDepth--;
		}
	}

	/// <summary>Runs a synchronous flow from the operation until an operation returns no continuation.</summary>
	public void Execute(IOperation operation)
	{
		EnterDepth();
		try
		{
			while (operation != null)
			{
				CheckAbort();
				if (operation is not ISyncOperation sync)
				{
					throw new InvalidOperationException($"Asynchronous operation of {operation.OwnerNode} cannot run in a synchronous flow");
				}
				operation = sync.Execute(this);
			}
		}
		finally
		{
			ExecutionDepth--;
		}
	}

	/// <summary>Runs a flow that may contain asynchronous operations, awaiting each of them.</summary>
	public async Task ExecuteAsync(IOperation operation)
	{
		EnterDepth();
		try
		{
			while (operation != null)
			{
				CheckAbort();
				operation = operation is IAsyncOperation async ? await async.ExecuteAsync(this) : ((ISyncOperation)operation).Execute(this);
			}
		}
		finally
		{
			ExecutionDepth--;
		}
	}

	/// <summary>Takes over the scope, path and output values of another context.</summary>
	public void CaptureContextFrom(ExecutionContext source)
	{
		SharedScope = source.SharedScope;
		_path = source._path;
		foreach (var pair in source._outputValues)
		{
			_outputValues[pair.Key] = pair.Value;
		}
	}

	private void EnterDepth()
	{
		if (++ExecutionDepth > MAX_EXECUTION_DEPTH)
		{
			ExecutionDepth--;
			throw new InvalidOperationException($"Execution went deeper than {MAX_EXECUTION_DEPTH} levels");
		}
	}

	private void CheckAbort()
	{
		if (AbortExecution)
		{
			throw new OperationCanceledException("Execution was aborted");
		}
	}
}

/// <summary>A context that also carries the dispatchers of its node group, typed by the context.</summary>
public abstract class ExtendedExecutionContext<C> : ExecutionContext where C : ExtendedExecutionContext<C>
{
	private ExecutionEventDispatcher<C> _eventDispatcher;

	public ExecutionChangesDispatcher<C> Changes { get; set; }

	public ExecutionUpdatesDispatcher<C> Updates { get; set; }

	public void SetEventDispatcher(ExecutionEventDispatcher<C> dispatcher)
	{
		_eventDispatcher = dispatcher;
	}

	public void GetEventDispatcher(out ExecutionEventDispatcher<C> dispatcher)
	{
		dispatcher = _eventDispatcher;
	}
}

/// <summary>Static forms of input evaluation and output writing.</summary>
public static class ExecutionContextExtensions
{
	public static T Evaluate<T>(this ValueInput<T> input, ExecutionContext context, T defaultValue = default) where T : unmanaged
	{
		return input.Evaluate(context, defaultValue);
	}

	public static T Evaluate<T>(this ObjectInput<T> input, ExecutionContext context, T defaultValue = default)
	{
		return input.Evaluate(context, defaultValue);
	}

	public static void Write<T>(this ValueOutput<T> output, T value, ExecutionContext context) where T : unmanaged
	{
		output.Write(in value, context);
	}

	public static void Write<T>(this ObjectOutput<T> output, T value, ExecutionContext context)
	{
		output.Write(in value, context);
	}
}
