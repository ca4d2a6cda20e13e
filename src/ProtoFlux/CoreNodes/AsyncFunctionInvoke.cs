/*
 * Wraps an eight-argument delegate that returns a Task<TResult> as a node. Execute reads the eight
 * inputs from the context in order, awaits the delegate and writes the awaited value to Result.
 * The two classes differ only in their output. The value class needs an unmanaged TResult and uses
 * a ValueOutput, while the object class uses an ObjectOutput. In both, the unmanaged-constrained
 * arguments 1, 2, 4 and 7 use ValueInput and the rest use ObjectInput.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0069<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	/// <summary>
	/// Readonly, so it can only be set in the constructor, which passes this node as its owner.
	/// </summary>
	public readonly ValueOutput<TResult> Result;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Every input is evaluated before the first await, so all arguments come from the context
		// as it is when Execute starts. If the delegate or its task faults, the await rethrows and
		// Result is not written.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}
	public AsyncValueFunctionProxy_0069()
	{
		Result = new ValueOutput<TResult>(this);
	}
}

[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0069<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	public ValueInput<T1> Arg1;
	public ValueInput<T2> Arg2;
	public ObjectInput<T3> Arg3;
	public ValueInput<T4> Arg4;
	public ObjectInput<T5> Arg5;
	public ObjectInput<T6> Arg6;
	public ValueInput<T7> Arg7;
	public readonly ObjectOutput<TResult> Result;
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}
	public AsyncObjectFunctionProxy_0069()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
