/*
 * Calls a delegate that takes eight arguments and returns TResult synchronously, and writes its
 * return value to an ObjectOutput, since TResult has no unmanaged constraint. Arguments 0, 1, 2, 5
 * and 6 are unmanaged and come through ValueInput, and 3, 4 and 7 through ObjectInput. The
 * delegate comes from DataModelMethodProxy. Result is created in the constructor before any
 * Execute.
 */
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Core;
using ProtoFlux.Nodes.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0098<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// The inputs are read in order with default(T) as the second argument, and all are read
		// before the delegate is called.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Written into the same context right after the call returns. If the delegate throws, this
		// line is not reached.
		Result.Write(val, context);
	}

	/// <summary>
	/// Result is readonly and must be set here, owned by this node.
	/// </summary>
	public SyncObjectFunctionProxy_0098()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
