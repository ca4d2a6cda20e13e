/*
 * Runs an eight-argument asynchronous delegate whose result type is unmanaged. Execute reads
 * inputs Arg0 to Arg7 in order, awaits the delegate, and writes its value to Result. The unmanaged
 * constraint on TResult is what lets Result be a ValueOutput.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_009C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	/// <summary>
	/// Readonly, so the constructor must create it with this node as owner before any Execute runs.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public AsyncValueFunctionProxy_009C()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 Arg0;
		T1 Arg1;
		T2 Arg2;
		T3 Arg3;
		T4 Arg4;
		T5 Arg5;
		T6 Arg6;
		T7 Arg7;
			// Inputs are read one by one before the await, so all arguments are fixed before the
			// delegate starts.
			Arg0 = this.Arg0.Evaluate(context, default(T0));
			Arg1 = this.Arg1.Evaluate(context, default(T1));
			Arg2 = this.Arg2.Evaluate(context, default(T2));
			Arg3 = this.Arg3.Evaluate(context, default(T3));
			Arg4 = this.Arg4.Evaluate(context, default(T4));
			Arg5 = this.Arg5.Evaluate(context, default(T5));
			Arg6 = this.Arg6.Evaluate(context, default(T6));
			Arg7 = this.Arg7.Evaluate(context, default(T7));
		TResult _v = await method(Arg0, Arg1, Arg2, Arg3, Arg4, Arg5, Arg6, Arg7);
		// This runs only if the awaited task finishes without throwing.
		Result.Write(_v, context);
	}
}
