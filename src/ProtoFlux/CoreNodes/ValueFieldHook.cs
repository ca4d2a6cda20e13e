/*
 * Field hook for unmanaged types. Source supplies the value written into the driven field, and
 * each hooked write is stored in HookedValue before OnHook executes, so downstream nodes can read
 * it.
 */
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

public class ValueFieldHook<T> : FieldHookBase<T> where T : unmanaged
{
	public ValueInput<T> Source;

	public readonly ValueOutput<T> HookedValue;

	protected override T EvaluateValue(FenrefenEngineContext context)
	{
		return Source.Evaluate(context);
	}

	protected override void HandleHook(T value, FenrefenEngineContext context)
	{
		HookedValue.Write(value, context);
		OnHook.Execute(context);
	}

	public ValueFieldHook()
	{
		HookedValue = new ValueOutput<T>(this);
	}
}
