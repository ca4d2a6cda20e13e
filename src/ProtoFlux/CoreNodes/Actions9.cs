/*
 * Wraps a delegate with eight parameters as a graph node, feeding each parameter from an input
 * port and, for functions, writing the return value to an output port. Parameters 0 to 4 and 6
 * must be unmanaged and use value inputs, while parameters 5 and 7 are unconstrained and use
 * object inputs. The three classes differ only in what they do with the delegate's result: discard
 * it, write it through a value output, or write it through an object output.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Invokes an Action with eight arguments and produces no output, so the only effect is whatever
/// the wrapped method itself does.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_00A0<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T6 : unmanaged
{
	/// <summary>
	/// The port kind follows each type parameter's constraint: unmanaged parameters get ValueInput,
	/// and the unconstrained T5 and T7 get ObjectInput.
	/// </summary>
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Reads all eight inputs in order Arg0 to Arg7, with default(Tn) supplied to each Evaluate
	/// call, and only then invokes the method, so every argument is fixed before the call starts.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

/// <summary>
/// Differs from the object variant only in requiring TResult to be unmanaged, which lets the result
/// go through a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_00A0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T6 : unmanaged
	where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Readonly and set in the constructor with this node as owner, so it exists before Execute
	/// ever writes to it.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_00A0()
	{
		Result = new ValueOutput<TResult>(this);
	}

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
		// If the method throws, the Write below is not reached and Result gets no new value from
		// this call.
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(item, context);
	}
}

/// <summary>
/// Has the same node name as the value variant, but TResult is unconstrained, so the result is
/// written through an ObjectOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_00A0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
	where T0 : unmanaged
	where T1 : unmanaged
	where T2 : unmanaged
	where T3 : unmanaged
	where T4 : unmanaged
	where T6 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ValueInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ValueInput<T6> Arg6;
	public ObjectInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_00A0()
	{
		Result = new ObjectOutput<TResult>(this);
	}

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
		TResult item = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(item, context);
	}
}
