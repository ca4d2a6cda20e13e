/*
 * Each class here is a graph node that wraps a data-model delegate taking eight arguments: it
 * evaluates one input per argument from the context and then calls the delegate. The variants
 * differ in three ways: a synchronous Action or Func versus a Task-returning delegate; no result
 * versus a result written to a ValueOutput or an ObjectOutput; and which argument slots are
 * ObjectInputs rather than ValueInputs. In the _0030 classes, slots 4 and 5 are ObjectInputs, and
 * the _0031 classes make slot 0 one as well. The base classes hand the delegate to Execute, and
 * these classes only gather arguments, invoke it and publish any result.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Invokes an eight-argument Action and produces no output. The type parameter behind every
/// ValueInput slot carries an unmanaged constraint, while T4 and T5, fed through ObjectInputs, stay
/// unconstrained.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0030<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	/// <summary>
	/// Arg4 and Arg5 are the ObjectInput slots in this layout, which is why T4 and T5 are the only
	/// type parameters without an unmanaged constraint.
	/// </summary>
	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// The inputs are evaluated in slot order, Arg0 through Arg7, all against the same context, and
	/// every evaluation finishes before the delegate runs. Reordering these lines changes the order
	/// in which upstream inputs are evaluated.
	/// </summary>
	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// An exception thrown by the delegate is not caught here, so it leaves Execute unhandled.
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// Uses the same argument layout as the method proxy, but the delegate returns a TResult. TResult
/// must be unmanaged because it is published through a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0030<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Readonly and assigned only in the constructor, with the node passed as owner, so each
	/// instance keeps one output object for its whole lifetime.
	/// </summary>
	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The return value is held in a local and written only after the call returns. If the
		// delegate throws, Result.Write is skipped and this run writes nothing.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public SyncValueFunctionProxy_0030()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// The object-result twin of the value function proxy: TResult has no unmanaged constraint and is
/// published through an ObjectOutput instead.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0030<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// Created once in the constructor with this node as owner, mirroring the ValueOutput in the
	/// value variant.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public SyncObjectFunctionProxy_0030()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// The async counterpart of the method proxy. The delegate returns a Task and Execute awaits it, so
/// Execute's own task completes only when the wrapped task does.
/// </summary>
[NodeName("Async Method Proxy", false)]
public class AsyncMethodProxy_0030<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	/// <summary>
	/// All eight inputs are evaluated synchronously before the first await, so their values are
	/// taken when Execute starts, not after the delegate's task finishes.
	/// </summary>
	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// A faulted or canceled task rethrows at this await and propagates out of Execute.
		await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// An async value-result proxy: it awaits a Task&lt;TResult&gt; and writes the unmanaged result to
/// a ValueOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncValueFunctionProxy_0030<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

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
		// The write happens only after the await resumes with a value. For example, if the task
		// completes later with 42, Result stays untouched until then, and 42 is written using the
		// same context passed to Execute. A faulted task throws at the await and skips the write.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public AsyncValueFunctionProxy_0030()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// An async object-result proxy: it matches the async value proxy, but TResult is unconstrained and
/// goes to an ObjectOutput.
/// </summary>
[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0030<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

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
		// As in the value variant, the object result is written only once the awaited task has
		// produced it.
		TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public AsyncObjectFunctionProxy_0030()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
/// <summary>
/// The same eight-slot method proxy as above, except Arg0 is also an ObjectInput. T0 therefore
/// joins T4 and T5 as unconstrained, and only T1 to T3, T6 and T7 are unmanaged.
/// </summary>
[NodeName("Method Proxy", false)]
public class SyncMethodProxy_0031<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	/// <summary>
	/// This is the one slot whose input kind differs from the _0030 classes, so Evaluate here
	/// returns a T0 with no unmanaged restriction.
	/// </summary>
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
	}
}
/// <summary>
/// A synchronous value-function proxy with an object-typed Arg0. TResult keeps its unmanaged
/// constraint because the result still goes through a ValueOutput.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncValueFunctionProxy_0031<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ValueOutput<TResult> Result;

	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// The same order applies: all eight inputs are evaluated, the delegate is called, and only
		// a successful return reaches Result.Write.
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public SyncValueFunctionProxy_0031()
	{
		Result = new ValueOutput<TResult>(this);
	}
}
/// <summary>
/// A synchronous object-function proxy with an object-typed Arg0. TResult is unconstrained, and
/// only T1 to T3, T6 and T7 must be unmanaged.
/// </summary>
[NodeName("Function Proxy", false)]
public class SyncObjectFunctionProxy_0031<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;

	public ValueInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ObjectInput<T4> Arg4;

	public ObjectInput<T5> Arg5;

	public ValueInput<T6> Arg6;

	public ValueInput<T7> Arg7;

	public readonly ObjectOutput<TResult> Result;

	/// <summary>
	/// The inputs are evaluated in slot order against one context before the call. The ObjectInput
	/// and ValueInput evaluations are interleaved by slot position, not grouped by kind.
	/// </summary>
	protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(val9, context);
	}

	public SyncObjectFunctionProxy_0031()
	{
		Result = new ObjectOutput<TResult>(this);
	}
}
