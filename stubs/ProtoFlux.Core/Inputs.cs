// Replacement for ProtoFlux.Core: value and object inputs. An input reads the output it is
// connected to; an unconnected input gives the default it is asked with.
using System;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Core;

/// <summary>Input of an unmanaged value.</summary>
public struct ValueInput<T> : IInputElement where T : unmanaged
{
	public IOutput Source { get; set; }

	public Type InputType => typeof(T);

	public bool CanConnect(IOutput output)
	{
		return output.OutputType == typeof(T);
	}

	public T Evaluate(ExecutionContext context, T defaultValue = default)
	{
		return context.Evaluate(Source, defaultValue);
	}
}

/// <summary>Input of any type; outputs of assignable types may connect.</summary>
public struct ObjectInput<T> : IInputElement
{
	public IOutput Source { get; set; }

	public Type InputType => typeof(T);

	public bool CanConnect(IOutput output)
	{
		return typeof(T).IsAssignableFrom(output.OutputType);
	}

	public T Evaluate(ExecutionContext context, T defaultValue = default)
	{
		return context.Evaluate(Source, defaultValue);
	}
}
