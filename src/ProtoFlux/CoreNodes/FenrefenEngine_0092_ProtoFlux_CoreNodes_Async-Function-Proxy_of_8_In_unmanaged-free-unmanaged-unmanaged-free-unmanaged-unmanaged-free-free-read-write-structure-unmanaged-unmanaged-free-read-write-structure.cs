/*
 * Exposes an asynchronous eight-argument delegate as a graph node in three shapes: await with no
 * output, an unmanaged result published through a value output, and a managed result published
 * through an object output. Here slots 0, 2, 3, 5 and 6 must be unmanaged and use value inputs,
 * and slots 1, 4 and 7 accept any type through object inputs. The base class supplies the delegate
 * and context to Execute, which evaluates every input against that context in order, awaits the
 * call, and then writes the result with the same context.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Method Proxy")]
public class AsyncMethodProxy_0092<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Inputs are evaluated eagerly and synchronously and nothing is read again after the await, so
	/// a change to a connected source while the task runs does not reach the delegate.
	/// </summary>
	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
	{
		// Evaluation follows slot order 0 through 7; moving these lines changes the order in which
		// connected sources are evaluated.
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
[NodeName("Async Function Proxy")]
public class AsyncValueFunctionProxy_0092<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	/// <summary>
	/// Value output for the unmanaged TResult, owned by this node through the constructor argument.
	/// </summary>
	public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The await resumes with the result of the completed task; an exception from the delegate
		// or the task skips the write below.
		TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val, context);
	}

	public AsyncValueFunctionProxy_0092()
	{
		Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
	}
}
/// <summary>
/// Object counterpart of the value function node: TResult is unconstrained, so the result uses an
/// ObjectOutput instead of a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy")]
public class AsyncObjectFunctionProxy_0092<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
{
	public global::ProtoFlux.Core.ValueInput<T0> Arg0;

	public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

	public global::ProtoFlux.Core.ValueInput<T2> Arg2;

	public global::ProtoFlux.Core.ValueInput<T3> Arg3;

	public global::ProtoFlux.Core.ObjectInput<T4> Arg4;

	public global::ProtoFlux.Core.ValueInput<T5> Arg5;

	public global::ProtoFlux.Core.ValueInput<T6> Arg6;

	public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

	public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

	protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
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

	/// <summary>
	/// This is the only place the readonly field can be assigned, and passing this ties the output
	/// to the node.
	/// </summary>
	public AsyncObjectFunctionProxy_0092()
	{
		Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
	}
}
