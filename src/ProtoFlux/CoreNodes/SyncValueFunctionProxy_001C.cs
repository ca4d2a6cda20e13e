/*
 * Calls an eight-argument Func synchronously and writes its unmanaged result to a ValueOutput. T0,
 * T1, T5, T6 and T7 are unmanaged and read via ValueInput ports, and T2, T3 and T4 via
 * ObjectInput. Execute evaluates all inputs, invokes the delegate and writes its return value to
 * Result.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_001C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0: unmanaged where T1: unmanaged where T5: unmanaged where T6: unmanaged where T7: unmanaged where TResult: unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		// Each Evaluate gets default(T) as the fallback, for example 0 for an int T0 or null for a
		// reference T2.
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The write only follows a normal return, so a throwing delegate leaves Result unwritten.
		TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	/// <summary>
	/// Creates Result bound to this node. It is set only here, so without this assignment Execute
	/// would call Write on a null field.
	/// </summary>
	public SyncValueFunctionProxy_001C()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
