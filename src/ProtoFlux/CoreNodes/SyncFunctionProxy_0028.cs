/*
 * Two nodes that evaluate seven inputs, call a Func supplied by the DataModelMethodProxy base on
 * the spot and write its return value to Result, all within one Execute call. T0, T1, T2, T4 and
 * T6 are unmanaged and read through ValueInput pins; T3 and T5 use ObjectInput pins. The value
 * variant needs an unmanaged TResult for its ValueOutput; the object variant drops that constraint
 * and uses an ObjectOutput.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0028<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// Inputs are read from Arg0 to Arg6, each with default(T) as the second argument, and only
	/// then is the delegate invoked.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// If the delegate throws, the exception leaves Execute before Write runs, so nothing is
		// written to Result.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public SyncValueFunctionProxy_0028()
	{
		// Binds the readonly output pin to this node; it cannot be assigned anywhere else.
		Result = new ValueOutput<TResult>(this);
	}
}
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0028<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		// Same write path as the value variant, but the result may be a reference and therefore
		// null.
		Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
	}

	public SyncObjectFunctionProxy_0028()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
