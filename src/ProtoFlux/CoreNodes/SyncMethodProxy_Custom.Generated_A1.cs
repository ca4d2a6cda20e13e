/*
 * Wraps a synchronous Action or Func of eight arguments as a node, with T0 left unconstrained. As
 * a result Arg0 is an ObjectInput alongside Arg1 to Arg4, and only Arg5 to Arg7 remain
 * ValueInputs. Each Execute override evaluates the eight inputs in order, calls the delegate
 * inline, and in the function variants writes its return value to Result. A TResult constrained to
 * unmanaged selects a ValueOutput, and leaving it unconstrained selects an ObjectOutput.
 */
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_001F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
{
	/// <summary>
	/// With no unmanaged constraint on T0, the first argument is read through an ObjectInput rather
	/// than a ValueInput.
	/// </summary>
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	/// <summary>
	/// All eight inputs are evaluated before the call, and a throw from any of them, or from the
	/// delegate, propagates out of Execute.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_001F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
	where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		// The returned value is written to Result in the same call, before Execute returns.
		var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	/// <summary>
	/// Result is readonly, so it is created only here, with this node passed to the output's
	/// constructor.
	/// </summary>
	public SyncValueFunctionProxy_001F()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// This class shares the Function Proxy name with the value variant, but its TResult has no
/// unmanaged constraint, so the result travels through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_001F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		var arg1 = Arg1.Evaluate(context);
		var arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		var arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);
		var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	public SyncObjectFunctionProxy_001F()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
