/*
 * Offers the same method-to-node wrapping for a different parameter layout, with three synchronous
 * variants: no result, an unmanaged result sent to a value output, and any other result sent to an
 * object output. Positions 0, 3, 4, 5 and 7 are unmanaged and use value inputs, while positions 1,
 * 2 and 6 are unconstrained and use object inputs. Execute evaluates all eight inputs in order
 * from Arg0 to Arg7, then calls the delegate the base class passes in.
 */
using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// This layout differs from the Arg0 object layout: T0 is unmanaged here and T1 is unconstrained,
/// so the input kinds for the first two positions are swapped.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0046<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Evaluation runs strictly in order from 0 to 7 against the same context, and no call is
		// made until every argument is in hand.
		var arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);

		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);

		// There is no return value in this variant, so it has no Result output.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0046<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	/// <summary>
	/// Result is readonly and is constructed with this node as its owner, so it is ready before the
	/// first Execute call.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy_0046()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);

		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);

		var value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// Here the unmanaged result is passed by value rather than with in, as the Write call
		// accepts either form.
		Result.Write(value, context);
	}
}
/// <summary>
/// TResult has no constraint in this variant, so the return value can be a reference type and is
/// written through an object output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0046<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;
	public ObjectInput<T1> Arg1;
	public ObjectInput<T2> Arg2;
	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;
	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy_0046()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		var arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		var arg3 = Arg3.Evaluate(context);
		var arg4 = Arg4.Evaluate(context);
		var arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		var arg7 = Arg7.Evaluate(context);

		var value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		// The result is written only if the delegate returns normally. If it throws, Result is
		// left untouched.
		Result.Write(value, context);
	}
}
