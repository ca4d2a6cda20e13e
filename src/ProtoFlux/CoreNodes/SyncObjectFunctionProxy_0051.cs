/*
 * Synchronously calls a delegate that takes eight arguments and returns TResult, then writes the
 * result to an object output. Execute evaluates the inputs in argument order, invokes the delegate
 * and writes its return value with the same context. Arguments 1, 2, 3, 5 and 7 are unmanaged
 * value inputs, and 0, 4 and 6 are object inputs. TResult is unconstrained, which is why the
 * result goes out through an ObjectOutput.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0051<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The write comes after the call returns, so if the delegate throws, Result is not
		// updated.
		Result.Write(in value, context);
	}

	public SyncObjectFunctionProxy_0051()
	{
		// Result is readonly and owned by this node. It is created once here so that Execute
		// always has an output to write to.
		Result = new ObjectOutput<TResult>(this);
	}
}
