/*
 * Presents a sync reference as a readable and writable variable, so the node's own output is the
 * node itself. Read returns the reference's target, and Write assigns it only after several checks
 * pass.
 */
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeCategory("Core")]
[NodeOverload("Engine.RefAsVariable")]
public abstract class ReferenceAsVariable<T, R> : ObjectFunctionNode<FenrefenEngineContext, IVariable<FenrefenEngineContext, T>>, IVariable<FenrefenEngineContext, T>, INode
	where T : class, IWorldElement
	where R : ISyncRef<T>
{
	public ObjectInput<R> Reference;

	protected override IVariable<FenrefenEngineContext, T> Compute(FenrefenEngineContext context)
	{
		return this;
	}

	public T Read(FenrefenEngineContext context)
	{
		return Reference.Evaluate(context)?.Target;
	}

	/// <summary>
	/// Returns false and leaves the reference unchanged when the reference is null, driven but not
	/// hooked, a ConflictingSyncElement with DirectAccessOnly set, or when a local value would go
	/// into a non-local reference.
	/// </summary>
	public bool Write(T value, FenrefenEngineContext context)
	{
		R val = Reference.Evaluate(context);
		if (val == null)
		{
			return false;
		}
		if (val.IsDriven && !val.IsHooked)
		{
			return false;
		}
		if (val is ConflictingSyncElement { DirectAccessOnly: not false })
		{
			return false;
		}
		if (value != null && value.IsLocalElement && !val.IsLocalElement)
		{
			return false;
		}
		val.Target = value.FilterWorldElement();
		return true;
	}
}

/// <summary>
/// The interface and concrete forms differ only in the reference type bound to R.
/// </summary>
public class ReferenceInterfaceAsVariable<T> : ReferenceAsVariable<T, ISyncRef<T>>
	where T : class, IWorldElement
{
}

public class ReferenceAsVariable<T> : ReferenceAsVariable<T, SyncRef<T>>
	where T : class, IWorldElement
{
}
