using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Method proxy in which slot 0 is a value and slot 1 is an object. Slots 2, 5 and 6 are values,
/// and slots 3 and 4 are objects.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_001A<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// The first argument to be applied to the target method
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// The second argument to be applied to the target method
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The third argument to be applied to the target method
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The fourth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The fifth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// The sixth argument to be applied to the target method
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The seventh argument to be applied to the target method
	/// </summary>
	public ValueInput<T6> Arg6;

	/// <summary>
	/// Inputs are evaluated once each in slot order, and then the action runs synchronously.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Function variant of this layout with an unmanaged result, which is delivered through a value
/// output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_001A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// The first argument to be applied to the target method
	/// </summary>
	public ValueInput<T0> Arg0;

	/// <summary>
	/// The second argument to be applied to the target method
	/// </summary>
	public ObjectInput<T1> Arg1;

	/// <summary>
	/// The third argument to be applied to the target method
	/// </summary>
	public ValueInput<T2> Arg2;

	/// <summary>
	/// The fourth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T3> Arg3;

	/// <summary>
	/// The fifth argument to be applied to the target method
	/// </summary>
	public ObjectInput<T4> Arg4;

	/// <summary>
	/// The sixth argument to be applied to the target method
	/// </summary>
	public ValueInput<T5> Arg5;

	/// <summary>
	/// The seventh argument to be applied to the target method
	/// </summary>
	public ValueInput<T6> Arg6;

	/// <summary>
	/// The result of the output method
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	/// <summary>
	/// The call is made after every input has been read, and the result is written only if the call
	/// returns normally.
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

	public SyncValueFunctionProxy_001A()
	{
		// The readonly output is bound to this node here.
		Result = new ValueOutput<TResult>(this);
	}
}
