/*
 * Two graph nodes that call an eight-argument delegate returning Task<TResult>, await it, and
 * publish the awaited value on an ObjectOutput. Execute evaluates Arg0 through Arg7 against the
 * context and invokes the delegate once. Only after the task completes does it write the result to
 * Result, using the same context. TResult has no constraint, so it may be a reference type, and
 * the two classes differ only in how the arguments are wired.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_001F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ObjectInput<T2> Arg2;

	public ObjectInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly, so it is assigned once in the constructor and the same output object serves every
	/// execution.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_001F()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// Every input is read before this await. If the task faults, the exception propagates and
		// Result.Write is never reached.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}
}

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0020<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0020()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// The write happens after the awaited task completes, so the output only ever receives a
		// finished result.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}
}
