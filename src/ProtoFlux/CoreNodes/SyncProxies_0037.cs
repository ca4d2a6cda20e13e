/*
 * Exposes a delegate of eight parameters as synchronous nodes. A method form only calls it. Two
 * function forms write its return value to Result, through a value output when TResult is
 * unmanaged and through an object output otherwise. Each Execute evaluates Arg0 to Arg7 from the
 * context in order, then invokes the delegate. T0, T1, T2, T4 and T5 are unconstrained and read
 * through object inputs. Only T3, T6 and T7 must be unmanaged and use value inputs.
 */
using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Calls the Action only for its effects; nothing is written back to the context.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0037<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// An object input is used because T0 has no unmanaged constraint in these classes.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	/// <summary>
	/// A value input is allowed because T3 is unmanaged; Arg6 and Arg7 follow the same rule.
	/// </summary>
	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// All inputs are read, from Arg0 to Arg7, with the same context before the delegate is
		// called.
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
/// Function form whose TResult must be unmanaged, so its result goes to a value output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0037<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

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
		// If the delegate throws, the Result.Write below does not run.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	/// <summary>
	/// Result is readonly, so the output bound to this node must be created here before Execute can
	/// write to it.
	/// </summary>
	public SyncValueFunctionProxy_0037()
	{
		Result = new ValueOutput<TResult>((Node)(object)this);
	}
}
/// <summary>
/// Function form for a TResult without the unmanaged constraint, returned through an object output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0037<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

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
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Writes the result by readonly reference, using the same context the inputs were read
		// from.
		Result.Write(in value, context);
	}

	/// <summary>
	/// Same construction as the value form, but with an object output.
	/// </summary>
	public SyncObjectFunctionProxy_0037()
	{
		Result = new ObjectOutput<TResult>((Node)(object)this);
	}
}
