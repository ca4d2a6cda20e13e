/*
 * Calls a five-argument function synchronously and writes its return value to an object output.
 * Arguments 0, 2, 3 and 4 are unmanaged value inputs, and argument 1 is an object input. The
 * inputs are read first, then the function is called, then Result is written.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0002<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Result is readonly and is attached to this node here, once per instance.
	/// </summary>
	public SyncObjectFunctionProxy_0002()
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
		// Reached only if the function returns normally. If it throws, the write is skipped.
		Result.Write(result, context);
	}
}
