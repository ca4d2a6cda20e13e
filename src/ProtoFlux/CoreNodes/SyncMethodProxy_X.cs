/*
 * Synchronous counterparts of the async proxy nodes: each class evaluates its eight inputs in
 * order and then calls the delegate it is given directly, with no awaiting. All three share one
 * argument layout. T0 to T6 are unmanaged and read through ValueInput, and T7 is unconstrained and
 * read through ObjectInput. The Action variant produces nothing. The two Func variants write the
 * return value to a Result output created in their constructor: a ValueOutput when TResult is
 * unmanaged and an ObjectOutput otherwise.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Method Proxy")]
public class SyncMethodProxy<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Arguments are read one by one before the call. The delegate is invoked synchronously and
	/// finishes before Execute returns, so any exception from it propagates straight out.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		method(a, b, c, d, e, f, g, h);
	}
}
/// <summary>
/// Shares the Func shape with SyncObjectFunctionProxy; the unmanaged constraint on TResult is what
/// allows a ValueOutput here.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	public SyncValueFunctionProxy()
	{
		Result = new ValueOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		// Write follows the call directly, so this invocation's return value is written unless the
		// delegate throws first.
		TResult val = method(a, b, c, d, e, f, g, h);
		Result.Write(val, context);
	}
}
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	/// <summary>
	/// Assigned only in the constructor since the field is readonly; it carries a TResult without
	/// the unmanaged constraint.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public SyncObjectFunctionProxy()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 a = Arg0.Evaluate(context, default(T0));
		T1 b = Arg1.Evaluate(context, default(T1));
		T2 c = Arg2.Evaluate(context, default(T2));
		T3 d = Arg3.Evaluate(context, default(T3));
		T4 e = Arg4.Evaluate(context, default(T4));
		T5 f = Arg5.Evaluate(context, default(T5));
		T6 g = Arg6.Evaluate(context, default(T6));
		T7 h = Arg7.Evaluate(context, default(T7));
		TResult val = method(a, b, c, d, e, f, g, h);
		Result.Write(val, context);
	}
}
