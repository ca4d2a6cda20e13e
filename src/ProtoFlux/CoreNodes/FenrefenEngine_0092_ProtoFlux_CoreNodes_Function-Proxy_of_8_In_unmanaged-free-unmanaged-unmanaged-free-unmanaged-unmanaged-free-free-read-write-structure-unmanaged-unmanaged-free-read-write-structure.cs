/*
 * Wraps a synchronous eight-argument delegate as a graph node in three forms. One calls an Action
 * and has no output, one calls a Func whose unmanaged result goes to a value output, and one calls
 * a Func with any result type and sends it to an object output. Slots 0, 2, 3, 5 and 6 are
 * unmanaged value inputs, and slots 1, 4 and 7 are object inputs. Execute reads every input from
 * the context in slot order, invokes the delegate in the same call, and makes any write before it
 * returns.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_0092<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// No task is involved, so the delegate runs to completion before Execute returns, and any
	/// exception it throws passes straight out.
	/// </summary>
	protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Each input is evaluated once, in slot order, and the local copies are what the delegate
		// receives.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Used for an unmanaged TResult; the constraint lets the return value travel through a
/// ValueOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0092<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The result is written only if the delegate returns normally; a thrown exception skips
		// the write.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	public SyncValueFunctionProxy_0092()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Drops the unmanaged constraint on TResult so that managed results can be returned, written
/// through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0092<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	/// <summary>
	/// Builds the output with this node as its owner; because the field is readonly, Result cannot
	/// be replaced after construction.
	/// </summary>
	public SyncObjectFunctionProxy_0092()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
