// Replacement for ProtoFlux.Core: member lists of nodes that take any number of inputs, outputs
// or calls. A list's size is set when the graph is built.
using System;
using System.Collections.Generic;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Core;

public interface IInputList
{
	Type InputType { get; }

	int Count { get; }

	void SetCount(int count);

	IOutput GetSource(int index);

	void SetSource(int index, IOutput source);
}

public interface IOutputList
{
	int Count { get; }

	void SetCount(int count);

	IOutput GetOutput(int index);
}

public interface IImpulseList
{
	ImpulseType Type { get; }

	int Count { get; }

	void SetCount(int count);

	IOperation GetTarget(int index);

	void SetTarget(int index, IOperation target);
}

public abstract class InputListBase<T, I> : IInputList where I : struct, IInputElement
{
	private readonly List<I> _inputs = new List<I>();

	public Type InputType => typeof(T);

	public int Count => _inputs.Count;

	public I this[int index] => _inputs[index];

	public void SetCount(int count)
	{
		while (_inputs.Count > count)
		{
			_inputs.RemoveAt(_inputs.Count - 1);
		}
		while (_inputs.Count < count)
		{
			_inputs.Add(default);
		}
	}

	public IOutput GetSource(int index) => _inputs[index].Source;

	public void SetSource(int index, IOutput source)
	{
		var input = _inputs[index];
		if (source != null && !input.CanConnect(source))
		{
			throw new ArgumentException($"Output of type {source.OutputType} cannot connect to an input of type {typeof(T)}");
		}
		input.Source = source;
		_inputs[index] = input;
	}
}

public class ValueInputList<T> : InputListBase<T, ValueInput<T>> where T : unmanaged
{
	public T Evaluate(int index, ExecutionContext context, T defaultValue = default) => this[index].Evaluate(context, defaultValue);
}

public class ObjectInputList<T> : InputListBase<T, ObjectInput<T>>
{
	public T Evaluate(int index, ExecutionContext context, T defaultValue = default) => this[index].Evaluate(context, defaultValue);
}

public abstract class OutputListBase<O> : IOutputList where O : IOutput
{
	private readonly List<O> _outputs = new List<O>();

	private readonly Func<O> _create;

	protected OutputListBase(Func<O> create)
	{
		_create = create;
	}

	public int Count => _outputs.Count;

	public O this[int index] => _outputs[index];

	public void SetCount(int count)
	{
		while (_outputs.Count > count)
		{
			_outputs.RemoveAt(_outputs.Count - 1);
		}
		while (_outputs.Count < count)
		{
			_outputs.Add(_create());
		}
	}

	public IOutput GetOutput(int index) => _outputs[index];
}

public class ValueOutputList<T> : OutputListBase<ValueOutput<T>> where T : unmanaged
{
	public ValueOutputList(Node owner) : base(() => new ValueOutput<T>(owner))
	{
	}
}

public class ObjectOutputList<T> : OutputListBase<ObjectOutput<T>>
{
	public ObjectOutputList(Node owner) : base(() => new ObjectOutput<T>(owner))
	{
	}
}

/// <summary>A list of calls, each running a flow of its own.</summary>
public class CallList : IImpulseList
{
	private readonly List<Call> _calls = new List<Call>();

	public ImpulseType Type => ImpulseType.Call;

	public int Count => _calls.Count;

	public Call this[int index] => _calls[index];

	public void SetCount(int count)
	{
		while (_calls.Count > count)
		{
			_calls.RemoveAt(_calls.Count - 1);
		}
		while (_calls.Count < count)
		{
			_calls.Add(default);
		}
	}

	public IOperation GetTarget(int index) => _calls[index].Target;

	public void SetTarget(int index, IOperation target) => _calls[index] = new Call { Target = target };
}
