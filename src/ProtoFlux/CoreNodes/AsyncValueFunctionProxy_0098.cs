/*
 * Runs a delegate that takes eight arguments and returns Task<TResult> as an asynchronous node and
 * places the awaited unmanaged result on a ValueOutput. Unmanaged arguments 0, 1, 2, 5 and 6 are
 * read from ValueInput, and 3, 4 and 7 from ObjectInput. Execute gathers all inputs first, awaits
 * the delegate from the base class, then writes Result into the same context.
 */
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Nodes.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0098<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// ValueOutput is usable here because TResult is constrained to unmanaged.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		// The inputs are evaluated in declaration order, with default(T) passed to each Evaluate,
		// before anything is awaited.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Only reached after successful completion. A fault at the await leaves Result untouched.
		Result.Write(val, context);
	}

	/// <summary>
	/// Assigns the readonly output and binds it to this node.
	/// </summary>
	public AsyncValueFunctionProxy_0098()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
