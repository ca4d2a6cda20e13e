/*
 * Calls a three-argument Func whose middle parameter is an object type and whose outer two are
 * unmanaged values: the inputs are read in order, the call is made, and the return goes to the
 * object output Result.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0002<T0, T1, T2, TResult> : DataModelMethodProxy<Func<T0, T1, T2, TResult>> where T0 : unmanaged where T2 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0002()
	{
		// The output needs this node as its owner, so it is created here and not in its
		// declaration.
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		// A null result is passed to Result unchanged.
		TResult val4 = method(arg0, arg1, arg2);
		Result.Write(val4, context);
	}
}
