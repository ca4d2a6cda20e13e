/*
 * Wraps eight-parameter delegates as graph nodes, with T0, T3 and T7 unmanaged and read through
 * value inputs, while T1, T2 and T4 to T6 use object inputs. Each Execute reads all inputs in
 * parameter order, calls the delegate synchronously and, for the function proxies, writes the
 * return value to Result. The value-output proxy requires TResult to be unmanaged; the
 * object-output proxy accepts any result type.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// a node that proxies a delegate, evaluating its arguments from the node inputs.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0076<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// T0 is unmanaged in these classes, so the first argument is read through a value input.
	/// </summary>
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	/// <summary>
	/// T1 has no unmanaged constraint here and therefore uses an object input.
	/// </summary>
	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated eagerly and in order before the call. Each unconnected or failing
		// read falls back only to whatever Evaluate does with default(T), which is null or
		// zero-filled depending on the type.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The delegate's own exceptions are not caught and leave Execute unchanged.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// a node that proxies a delegate and writes its result to a value output
/// result is provided and readable after calling the proxy
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0076<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	/// <summary>
	/// Created in the constructor and readonly, so it is never null when Execute runs.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Write happens after the delegate returns; an exception from the call leaves it
		// unexecuted.
		Result.Write(val, context);
	}

	public SyncValueFunctionProxy_0076()
	{
		// The output is built here so that it exists before the first Execute call writes to it.
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// a node that proxies a delegate and writes its result to an object output
/// result is provided and readable after calling the proxy
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0076<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T7 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ObjectInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

	public global::ProtoFlux.Core.ObjectInput<T6> Arg6;

	public global::ProtoFlux.Core.ValueInput<T7> Arg7;

	/// <summary>
	/// An object output, because TResult has no unmanaged constraint in this class.
	/// </summary>
	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Same call-then-write order as the value-output proxy.
		Result.Write(val, context);
	}

	public SyncObjectFunctionProxy_0076()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
