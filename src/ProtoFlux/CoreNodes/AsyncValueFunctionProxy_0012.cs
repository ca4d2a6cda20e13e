/*
 * Calls an eight-argument asynchronous function from a node and publishes an unmanaged result.
 * Execute evaluates the inputs against the context, awaits the delegate from
 * DataModelAsyncMethodProxy, and writes the returned value to Result. The unmanaged constraint on
 * TResult is what allows a ValueOutput here instead of an ObjectOutput.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0012<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override async Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The arguments are the values read before the await, so the call uses the inputs as they
		// stood when Execute started.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// This line is skipped when the awaited task faults, so a failed call writes nothing to
		// Result.
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_0012()
	{
		// Result is readonly, so this constructor is the only place it can be created, and the
		// node passes itself in.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
