// Replacement for ProtoFlux.Core: the kinds of node members (inputs, impulses, global references,
// stores) as the node metadata and the runtime see them.
using System;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Core;

/// <summary>An input field: the output it reads from.</summary>
public interface IInputElement
{
	IOutput Source { get; set; }

	Type InputType { get; }

	bool CanConnect(IOutput output);
}

/// <summary>An impulse field: the operation it starts or continues with.</summary>
public interface IImpulseElement
{
	IOperation Target { get; set; }

	ImpulseType Type { get; }
}

/// <summary>A global reference field: the global it reads.</summary>
public interface IGlobalRefElement
{
	Global Global { get; }

	Type ValueType { get; }

	void Bind(Global global);

	/// <summary>Tells the owning node that the bound global's value changed.</summary>
	void NotifyChanged(ExecutionContext context);
}

/// <summary>A store field: per-scope state the runtime allocates a slot for.</summary>
public interface IStoreElement
{
	int Slot { get; }

	/// <summary>Returns a copy of the store that uses the given slot.</summary>
	IStoreElement Allocate(int slot);
}

/// <summary>An output: evaluated in a context to give its current value.</summary>
public interface IOutput
{
	INode OwnerNode { get; }

	Type OutputType { get; }

	object EvaluateObject(ExecutionContext context);
}

/// <summary>An output that gives values of its type without boxing.</summary>
public interface ITypedOutput<out T> : IOutput
{
	T Evaluate(ExecutionContext context);
}
