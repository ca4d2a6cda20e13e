/*
 * Invokes an eight-argument function synchronously as a node and writes its return value to an
 * object output. Execute evaluates the inputs in order, calls the delegate and passes the result
 * with the context to Result.Write. T1, T3, T4 and T5 are unmanaged value inputs, and the rest use
 * object ports.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00C5<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : 
	DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ObjectInput<T7> Arg7;
	/// <summary>
	/// This field is readonly and built in the constructor with this node passed in, so the same
	/// output instance serves every Execute call.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_00C5()
	{
		Result = new ObjectOutput<TResult>(this);
	}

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
		// The return value goes straight to Result in the same call. If the delegate throws, Write
		// is skipped and the exception leaves Execute.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7), context);
	}
}
