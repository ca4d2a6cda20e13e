using System;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Call a method on the specified data model object and write its output, allowing you to "proxy" calls to the method through the radiant dash.
/// </summary>
/// <typeparam name="T0">Argument 0 Type</typeparam>
/// <typeparam name="T1">Argument 1 Type</typeparam>
/// <typeparam name="T2">Argument 2 Type</typeparam>
/// <typeparam name="T3">Argument 3 Type</typeparam>
/// <typeparam name="T4">Argument 4 Type</typeparam>
/// <typeparam name="T5">Argument 5 Type</typeparam>
/// <typeparam name="T6">Argument 6 Type</typeparam>
/// <typeparam name="TResult">Output Type</typeparam>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0015<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Arguments that are value types use ValueInput and need an unmanaged type; the rest use
	/// ObjectInput. The pattern here is object, value, object, value, object, value, value.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// Every input is read before the call, so the method always gets a full set of seven values,
	/// even if an input is left unconnected.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		// An exception thrown by the method skips the write below, so Result keeps whatever was
		// written before.
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	/// <summary>
	/// Result is readonly, so it can only be created here; it is an ObjectOutput because TResult
	/// has no unmanaged constraint.
	/// </summary>
	public SyncObjectFunctionProxy_0015()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
