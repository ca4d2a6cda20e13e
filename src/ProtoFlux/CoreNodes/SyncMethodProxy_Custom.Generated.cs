/*
 * Wraps a synchronous Action or Func of eight arguments as a node. Arguments at positions 0, 5, 6
 * and 7, whose types must be unmanaged, are read through a ValueInput, and positions 1 to 4
 * through an ObjectInput. Each Execute override evaluates Arg0 through Arg7 in order and invokes
 * the delegate inline. The Action variant stops there, while the two function variants write the
 * returned value to Result before Execute returns. They choose a ValueOutput when TResult is
 * constrained to unmanaged and an ObjectOutput otherwise.
 */
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy_001E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
	where T0 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ObjectInput<T4> Arg4;
	public ValueInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	/// <summary>
	/// Inputs are evaluated first and in declaration order, and if any Evaluate call throws, the
	/// delegate is not invoked.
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
public class SyncValueFunctionProxy_001E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T0 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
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
		// The call runs synchronously, so Result.Write has happened by the time Execute returns;
		// an exception from the delegate skips the write.
		var result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(result, context);
	}

	/// <summary>
	/// The readonly Result can only be assigned here, and it is constructed with this node passed
	/// in.
	/// </summary>
	public SyncValueFunctionProxy_001E()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// This variant takes the same inputs as the value variant, but its unconstrained TResult means the
/// result goes through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_001E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T0 : unmanaged
	where T5 : unmanaged
	where T6 : unmanaged
	where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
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

	public SyncObjectFunctionProxy_001E()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
