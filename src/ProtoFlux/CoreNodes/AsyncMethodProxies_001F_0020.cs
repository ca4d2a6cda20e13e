/*
 * Two graph nodes that call a task-returning delegate taking eight arguments and wait for it to
 * finish. Each Execute reads the eight inputs from the context in order Arg0 to Arg7, invokes the
 * delegate once and awaits its task, and writes no value back. The two classes differ only in
 * which argument positions come through ObjectInput and which through ValueInput.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_001F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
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
	/// All inputs are evaluated before the await, so the delegate sees the values present when
	/// execution starts. default(T), which is null for reference types and all-zero for unmanaged
	/// ones, is passed as the default argument.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		// If the task faults, awaiting it rethrows the exception out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}

[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0020<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context, default(T0));
		T1 arg1 = Arg1.Evaluate(context, default(T1));
		T2 arg2 = Arg2.Evaluate(context, default(T2));
		T3 arg3 = Arg3.Evaluate(context, default(T3));
		T4 arg4 = Arg4.Evaluate(context, default(T4));
		T5 arg5 = Arg5.Evaluate(context, default(T5));
		T6 arg6 = Arg6.Evaluate(context, default(T6));
		T7 arg7 = Arg7.Evaluate(context, default(T7));
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
