using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Slot 0 is an object, slots 1, 2, 5 and 6 are unmanaged values, and slots 3 and 4 are objects.
/// The bound action returns nothing, so this node has no output.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_0019<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// The first argument to be applied to the target method
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The second argument to be applied to the target method
	/// </summary>
	public ValueInput<T1> Arg1;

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
	/// Each input is evaluated once, from Arg0 to Arg6, and then the method is called synchronously
	/// within the same execution.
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
		// Any exception from the bound method propagates out of Execute.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
	}
}

/// <summary>
/// Function variant of the layout above, for a method with an unmanaged return type, which
/// therefore uses a value output.
/// </summary>
[NodeName("Function Proxy")]
public class SyncValueFunctionProxy_0019<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	/// <summary>
	/// The first argument to be applied to the target method
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The second argument to be applied to the target method
	/// </summary>
	public ValueInput<T1> Arg1;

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
	/// Arguments are evaluated in slot order, then the result is written to the output in the same
	/// context.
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
		// If the method throws, no new value is written.
		Result.Write(value, context);
	}

	/// <summary>
	/// The readonly output has to be bound to this node here, since fields cannot refer to this.
	/// </summary>
	public SyncValueFunctionProxy_0019()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

/// <summary>
/// Same layout as the value function variant, but with an object result, so TResult carries no
/// constraint.
/// </summary>
[NodeName("Function Proxy")]
public class SyncObjectFunctionProxy_0019<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	/// <summary>
	/// The first argument to be applied to the target method
	/// </summary>
	public ObjectInput<T0> Arg0;

	/// <summary>
	/// The second argument to be applied to the target method
	/// </summary>
	public ValueInput<T1> Arg1;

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
	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// The order is evaluate, call, then write, all synchronously in one context.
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

	public SyncObjectFunctionProxy_0019()
	{
		// The object output is bound to this node for its lifetime.
		Result = new ObjectOutput<TResult>(this);
	}
}
