/*
 * Provides synchronous method and function proxies for eight-parameter delegates whose T0 has no
 * unmanaged constraint and is therefore read through an ObjectInput. T2, T5 and T7 are unmanaged
 * and use ValueInput, the remaining parameters ObjectInput. Execute gathers all eight inputs in
 * parameter order, invokes the delegate, and the function variants write its return value to
 * Result, a ValueOutput when TResult is unmanaged and an ObjectOutput otherwise. No async variants
 * are declared here.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Differs from the 005A method proxy only in dropping the unmanaged constraint on T0.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_005B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// ObjectInput because T0 carries no unmanaged constraint here, so reference types can be
	/// passed in the first slot.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Each input is evaluated in order with default(T) passed as its default value, and all
		// eight are read before the delegate is invoked.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Any exception from the delegate propagates out of Execute unhandled.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Function proxy whose unmanaged TResult is written to a ValueOutput once the delegate returns.
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_005B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_005B()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Skipped if the delegate throws, so a failed call writes nothing.
		Result.Write(result, context);
	}
}
/// <summary>
/// Variant for results that are not constrained to unmanaged, routed to an ObjectOutput.
/// </summary>
[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_005B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned in the constructor, so the output port is fixed for the node's
	/// lifetime.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_005B()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}

	protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}
}
