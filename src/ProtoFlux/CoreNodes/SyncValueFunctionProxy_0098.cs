/*
 * Calls a delegate that takes eight arguments and returns TResult synchronously, and places its
 * unmanaged return value on a ValueOutput. Execute evaluates each input against the context,
 * invokes the delegate supplied by DataModelMethodProxy, then writes the result. Arguments 0, 1,
 * 2, 5 and 6 use ValueInput and 3, 4 and 7 use ObjectInput, following the unmanaged constraints.
 */
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Nodes.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0098<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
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
	/// TResult is constrained to unmanaged, which is what lets the result go through a ValueOutput.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// Every input is evaluated in order, with default(T) passed to Evaluate, before the call.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Runs immediately after the delegate returns, in the context used for the inputs. An
		// exception from the delegate skips it.
		Result.Write(val, context);
	}

	/// <summary>
	/// Creates the readonly output with this node as owner. It cannot be assigned after
	/// construction.
	/// </summary>
	public SyncValueFunctionProxy_0098()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
