/*
 * Synchronous versions of the proxy nodes. Each class reads eight inputs, calls an Action or Func
 * delegate directly and, in the function variants, writes the returned value to Result before
 * Execute returns. Arg0, Arg2, Arg3, Arg5 and Arg7 are object inputs, while Arg1, Arg4 and Arg6
 * are value inputs, matching the unmanaged constraints on T1, T4 and T6. The two function variants
 * differ only in whether TResult must be unmanaged, for a ValueOutput, or may be any type, for an
 * ObjectOutput.
 */
using System;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Wraps an Action, so the delegate returns nothing and the node declares no Result output.
/// </summary>
[global::ProtoFlux.Core.NodeName("Method Proxy")]
public class SyncMethodProxy_00AD<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Inputs are evaluated in order, Arg0 through Arg7, into locals before the delegate runs. The
	/// delegate therefore gets fixed values even if it changes state that those inputs read.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
[global::ProtoFlux.Core.NodeName("Function Proxy")]
public class SyncValueFunctionProxy_00AD<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		// The return value is written right after the call, inside the same Execute. If the
		// delegate throws, the exception leaves Execute and Result is not written.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public SyncValueFunctionProxy_00AD()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
[global::ProtoFlux.Core.NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_00AD<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// TResult is unconstrained here, so results of any type go through an ObjectOutput. The value
	/// variant above needs TResult to be unmanaged.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	/// <summary>
	/// Result is readonly and is created only here, with the node passed to the output's
	/// constructor.
	/// </summary>
	public SyncObjectFunctionProxy_00AD()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
