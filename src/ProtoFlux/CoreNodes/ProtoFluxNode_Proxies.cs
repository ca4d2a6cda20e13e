/*
 * Exposes a delegate of eight parameters as a graph node. Each class declares one input per
 * parameter, reads Arg0 through Arg7 from the execution context in that order, calls the delegate
 * passed to Execute, and in function variants writes the return value to Result. Parameters whose
 * type carries the unmanaged constraint use a ValueInput, and the one unconstrained parameter uses
 * an ObjectInput: T0 in the classes suffixed _0001, T1 in those suffixed _0002. Function variants
 * pick ValueOutput when TResult is constrained to unmanaged and ObjectOutput otherwise. Async
 * variants await the task before writing, so Result changes only after completion.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Synchronous proxy for an Action with eight parameters; it has no output, so its only effect
	/// is whatever the delegate itself does.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0002<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		/// <summary>
		/// T1 is the only parameter without the unmanaged constraint here, so it cannot use
		/// ValueInput and is read through ObjectInput instead.
		/// </summary>
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		/// <summary>
		/// Inputs are evaluated left to right before the call, so any evaluation that touches
		/// shared context state happens in argument order; an exception thrown by the delegate
		/// propagates out of Execute unchanged.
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
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}

	/// <summary>
	/// Synchronous proxy for a Func whose result type is unmanaged; for example, T0 = int, T1 =
	/// string, TResult = float gives a string object input and a float value output.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0002<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		/// <summary>
		/// Readonly and assigned only in the constructor, so the output object stays the same for
		/// the node's lifetime.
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
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Runs only if the delegate returned normally; if it throws, Result is not written for
			// this context.
			Result.Write(val, context);
		}
		/// <summary>
		/// Result is created here with this node as its owner.
		/// </summary>
		public SyncValueFunctionProxy_0002()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Same shape as the value function proxy, but TResult has no unmanaged constraint, so the
	/// result goes through ObjectOutput and may be a reference type.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0002<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		/// <summary>
		/// Readonly and set once in the constructor below.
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
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val, context);
		}
		public SyncObjectFunctionProxy_0002()
		{
			// Passing this ties the output to the node that declares it.
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async proxy for a Task-returning delegate whose first parameter is the unconstrained one, so
	/// Arg0 is an ObjectInput and Arg1 through Arg7 are value inputs.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0001<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		/// <summary>
		/// The method finishes only when the delegate's task completes; a faulted task rethrows at
		/// the await.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			// Uses the two-argument Evaluate overload with default(T0) as the second argument,
			// which is null for a reference type such as string; the ! only silences the nullable
			// warning.
			T0 arg0 = Arg0.Evaluate(context, default(T0)!);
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

	/// <summary>
	/// Async counterpart of the synchronous method proxy above, with T1 as the object-typed
	/// parameter and no output.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0002<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;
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
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}

	/// <summary>
	/// Async function proxy with an object-typed first parameter and an unmanaged result written to
	/// a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0001<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		public readonly ValueOutput<TResult> Result;
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			// Same default(T0) argument as in the async method proxy, since T0 is the object-typed
			// slot here.
			T0 arg0 = Arg0.Evaluate(context, default(T0)!);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Written only after the awaited task has produced its value, so readers of Result
			// before completion see whatever it held earlier.
			Result.Write(val, context);
		}
		public AsyncValueFunctionProxy_0001()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Like the previous class, but TResult is unconstrained, so the awaited result goes to an
	/// ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0001<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		public readonly ObjectOutput<TResult> Result;
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			// Arg0 is again the object-typed input and receives default(T0) as its second
			// argument.
			T0 arg0 = Arg0.Evaluate(context, default(T0)!);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Not reached when the task faults or is cancelled, because the await rethrows first.
			Result.Write(val, context);
		}
		public AsyncObjectFunctionProxy_0001()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async function proxy with T1 as the object-typed parameter and an unmanaged result; unlike
	/// the _0001 classes, Arg0 is a value input evaluated without a second argument.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0002<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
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
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The write happens after resumption from the await, in the same context object that
			// was used to read the inputs.
			Result.Write(val, context);
		}
		public AsyncValueFunctionProxy_0002()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async function proxy with T1 as the object-typed parameter and an unconstrained result sent
	/// to an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0002<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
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
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Written after the awaited task completes; when the task fails, Result keeps its
			// previous contents.
			Result.Write(val, context);
		}
		/// <summary>
		/// Builds the readonly Result output with this node as owner, the same pattern every
		/// function proxy here follows.
		/// </summary>
		public AsyncObjectFunctionProxy_0002()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
