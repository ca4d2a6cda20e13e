/*
 * Exposes a field input as a readable and writable variable. Compute returns the node itself, so
 * each Read and Write evaluates Field again in the given context and acts on whatever value holder
 * it yields.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeCategory("Core")]
public class FieldAsVariable<T> : ObjectFunctionNode<FenrefenEngineContext, IVariable<FenrefenEngineContext, T>>, IVariable<FenrefenEngineContext, T>, INode
{
	public ObjectInput<IValue<T>> Field;

	protected override IVariable<FenrefenEngineContext, T> Compute(FenrefenEngineContext context)
	{
		return this;
	}

	public T Read(FenrefenEngineContext context)
	{
		IValue<T> obj = Field.Evaluate(context);
		// A missing field reads as default(T), for example 0 for int or null for a reference type.
		if (obj == null)
		{
			return default(T);
		}
		return obj.Value;
	}

	public bool Write(T value, FenrefenEngineContext context)
	{
		IValue<T> obj = Field.Evaluate(context);
		if (obj == null)
		{
			return false;
		}
		// A read-only field still accepts the write if it is hooked.
		if (obj is IField<T> { CanWrite: false, IsHooked: false })
		{
			return false;
		}
		if (obj is ConflictingSyncElement { DirectAccessOnly: not false })
		{
			return false;
		}
		obj.Value = value;
		return true;
	}
}
