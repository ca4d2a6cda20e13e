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
public class SyncObjectFunctionProxy_0016<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// Same layout as the value-result variant, but TResult is unconstrained, so the result goes to
	/// an ObjectOutput.
	/// </summary>
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// The result is written only after the method returns normally; an exception leaves Result as
	/// it was.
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
		TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		Result.Write(value, context);
	}

	/// <summary>
	/// The readonly output must be created in the constructor; ObjectOutput allows reference-type
	/// results.
	/// </summary>
	public SyncObjectFunctionProxy_0016()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
