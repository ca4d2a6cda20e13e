/*
 * Field hook for any type. Source supplies the value driven into the target field, and each hooked
 * write is exposed on HookedValue before OnHook runs.
 */
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

public class ObjectFieldHook<T> : FieldHookBase<T>
{
	public ObjectInput<T> Source;

	public readonly ObjectOutput<T> HookedValue;

	protected override T EvaluateValue(FenrefenEngineContext context)
	{
		return Source.Evaluate(context);
	}

	protected override void HandleHook(T value, FenrefenEngineContext context)
	{
		// The value is written first so that nodes run by OnHook can read it.
		HookedValue.Write(value, context);
		OnHook.Execute(context);
	}

	public ObjectFieldHook()
	{
		HookedValue = new ObjectOutput<T>(this);
	}
}
