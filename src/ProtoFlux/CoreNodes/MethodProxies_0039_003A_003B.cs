/*
 * Adapts delegates that take six arguments into nodes: Execute reads the six inputs in order from
 * Arg0 to Arg5 against the context, then calls the delegate with them. Function variants then
 * write the delegate's return value to Result using the same context, and async variants await the
 * returned task first. Type parameters constrained to unmanaged are read through ValueInput or
 * written through ValueOutput, and the rest use ObjectInput or ObjectOutput. The _0039 classes
 * have value ports at arguments 1 and 2, the _003A classes at arguments 0 and 2, and the _003B
 * classes only at argument 2.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Wraps an async delegate that returns Task&lt;TResult&gt;. Arguments 1 and 2 and the result
	/// must be unmanaged, so they use value ports, while arguments 0, 3, 4 and 5 use object ports.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0039<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// All six inputs are read before the delegate is started, so every argument comes from the
		/// context as it stood at the call. Write runs only after the returned task completes; if
		/// the task faults, the exception leaves Execute through the await and no Write happens.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5), context);
		}

		/// <summary>
		/// Result is readonly and is built with this node passed in, so it can only be created here
		/// in the constructor.
		/// </summary>
		public AsyncValueFunctionProxy_0039()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Same shape as the value variant above, but TResult has no unmanaged constraint, so the
	/// result goes out through an ObjectOutput instead of a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0039<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5), context);
		}

		public AsyncObjectFunctionProxy_0039()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Calls a six-argument Action that has no result. Here arguments 0 and 2 are the value ports,
	/// for example T0 = int and T2 = float, while T1, T3, T4 and T5 are read through object ports.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_003A<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T2 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		/// <summary>
		/// Nothing is written back, so the delegate's own effects are the only outcome, and an
		/// exception it throws passes straight out of Execute.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			method(arg0, arg1, arg2, arg3, arg4, arg5);
		}
	}
	/// <summary>
	/// Synchronous counterpart of the async value function: the delegate's return value is written
	/// directly rather than awaited.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_003A<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// Write takes the call's result as its argument, so if the delegate throws, no value is
		/// written for this context.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5), context);
		}

		public SyncValueFunctionProxy_003A()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Like the sync value function proxy above, but for results without the unmanaged constraint,
	/// which are written through an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_003A<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T2 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5), context);
		}

		public SyncObjectFunctionProxy_003A()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Awaits a Task-returning delegate with the same argument layout as the sync method proxy in
	/// this group. There is no output port, so completion of the awaited task is the only result.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_003A<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T2 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		/// <summary>
		/// All six Evaluate calls finish before the delegate is invoked, so none of the input reads
		/// is deferred past the await.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			await method(arg0, arg1, arg2, arg3, arg4, arg5);
		}
	}
	/// <summary>
	/// Async value function for the layout with value ports at arguments 0 and 2; TResult must also
	/// be unmanaged.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_003A<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// The awaited value goes straight into Write, with the same context that supplied the
		/// arguments.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5), context);
		}

		public AsyncValueFunctionProxy_003A()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Object-result variant of the async function in this group; TResult is unconstrained.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_003A<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5), context);
		}

		public AsyncObjectFunctionProxy_003A()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// In this group only argument 2 is constrained to unmanaged, so it is the sole ValueInput;
	/// arguments 0, 1, 3, 4 and 5 come through object ports.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_003B<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T2 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		/// <summary>
		/// Evaluation runs from Arg0 to Arg5. If reading an input has side effects on the context,
		/// reordering these lines would change what the later inputs see.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			method(arg0, arg1, arg2, arg3, arg4, arg5);
		}
	}
	/// <summary>
	/// Sync value function in which only argument 2 and the result are unmanaged.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_003B<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// The delegate runs synchronously inside Execute, and its return value is written before
		/// Execute returns.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5), context);
		}

		public SyncValueFunctionProxy_003B()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Object-result variant of the sync function in this group, for results that are not
	/// unmanaged.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_003B<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T2 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5), context);
		}

		public SyncObjectFunctionProxy_003B()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async method proxy for this group's layout. Execute's task finishes when the delegate's task
	/// does, and a faulted task rethrows at the await.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_003B<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T2 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ObjectInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			await method(arg0, arg1, arg2, arg3, arg4, arg5);
		}
	}
}
