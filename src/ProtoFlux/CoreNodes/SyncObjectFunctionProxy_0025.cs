/*
 * Runs a synchronous six-argument function with object inputs for T0, T2 and T5 and value inputs
 * for T1, T3 and T4. Execute evaluates these inputs in order, calls the delegate and writes its
 * return value to the Result object output in the same context.
 */
using System;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;

#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0025<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>>
	where T1 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5);
		Result.Write(result, context);
	}

	public SyncObjectFunctionProxy_0025()
	{
		// The readonly output must be bound to this node here.
		Result = new ObjectOutput<TResult>(this);
	}
}
