using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Node for a synchronous function of seven arguments whose result is returned through an object
/// output. Arguments 0 to 4 come from object inputs; 5 and 6 are unmanaged values read from value
/// inputs.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_001F<T0, T1, T2, T3, T4, T5, T6, TResult> : CoreNodes.DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
where T5 : unmanaged
where T6 : unmanaged
{
	public readonly ObjectOutput<TResult> Result;

	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;

	public SyncObjectFunctionProxy_001F()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated in order 0 to 6, each falling back to its type's default when it
		// yields nothing.
		T0 value = Arg0.Evaluate(context, default(T0));
		T1 value2 = Arg1.Evaluate(context, default(T1));
		T2 value3 = Arg2.Evaluate(context, default(T2));
		T3 value4 = Arg3.Evaluate(context, default(T3));
		T4 value5 = Arg4.Evaluate(context, default(T4));
		T5 value6 = Arg5.Evaluate(context, default(T5));
		T6 value7 = Arg6.Evaluate(context, default(T6));

		// The result is written only after the call returns; an exception from the method skips
		// the write.
		TResult res = method(value, value2, value3, value4, value5, value6, value7);
		Result.Write(res, context);
	}
}
