/*
 * Calls a five-argument function synchronously and writes its return value to an object output.
 * The object input is at position 2, and arguments 0, 1, 3 and 4 are unmanaged value inputs.
 * Inputs are read, the function is called, and then Result is written.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0004<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Result is readonly, so it is bound to this node only in this constructor.
	/// </summary>
	public SyncObjectFunctionProxy_0004()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		TResult result = method(arg0, arg1, arg2, arg3, arg4);
		// This write is skipped if the function throws. The return value may be null, because
		// TResult is unconstrained here.
		Result.Write(result, context);
	}
}
