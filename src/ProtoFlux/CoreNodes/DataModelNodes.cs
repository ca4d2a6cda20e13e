/*
 * Turns four-argument delegates into graph nodes. Each class declares four input slots, Arg0 to
 * Arg3, and one Execute override that receives the delegate and the engine context. Execute reads
 * the inputs in order, calls the delegate, and, for function variants, writes the return value to
 * Result. Sync classes wrap Func or Action delegates. Async classes wrap delegates returning Task
 * or Task of a result, and they write only after the await. An argument slot becomes a ValueInput
 * exactly where its type parameter is constrained to unmanaged; otherwise it is an ObjectInput.
 * The result follows the same rule, choosing between ValueOutput and ObjectOutput.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Sync function node with inputs object, value, value, value. TResult is unmanaged, so the
	/// return value goes to a ValueOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0001<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		/// <summary>
		/// T0 has no constraint, so this slot must be an ObjectInput. T1 to T3 are unmanaged, which
		/// is what the ValueInput slots below need.
		/// </summary>
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		/// <summary>
		/// Readonly and created only in the constructor with this node as its owner, so every
		/// instance has exactly one Result output for its whole life.
		/// </summary>
		public readonly ValueOutput<TResult> Result;


		/// <summary>
		/// Evaluates Arg0 through Arg3 strictly in declaration order, then calls the delegate once.
		/// If an evaluation or the delegate throws, Result is not written on this run.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			TResult value = method(arg0, arg1, arg2, arg3);
			// Writes with the same context the inputs were evaluated in, passed through a cast to
			// ExecutionContext because that is the type Write accepts.
			Result.Write(value, (ExecutionContext)context);
		}

		public SyncValueFunctionProxy_0001()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Same as the value variant above, except that TResult has no constraint. The result therefore
	/// goes to an ObjectOutput and can hold reference types.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0001<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ObjectOutput<TResult> Result;


		protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			TResult value = method(arg0, arg1, arg2, arg3);
			Result.Write(value, (ExecutionContext)context);
		}

		public SyncObjectFunctionProxy_0001()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async node with no output. It wraps a delegate returning a plain Task, so the only outcome
	/// is completion or an exception.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0001<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		/// <summary>
		/// All four inputs are read synchronously before the first await, so they reflect the
		/// context when execution starts. The task returned here finishes when the delegate's task
		/// does, and a fault in that task surfaces through the await.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			await method(arg0, arg1, arg2, arg3);
		}
	}

	/// <summary>
	/// Async function node with inputs object, value, value, value and an unmanaged result written
	/// to a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0001<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			// The write runs only after the awaited task completes successfully. If the task
			// faults or is cancelled, the await rethrows and Result is left unwritten.
			TResult val = await method(arg0, arg1, arg2, arg3);
			Result.Write(val, (ExecutionContext)context);
		}

		public AsyncValueFunctionProxy_0001()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async counterpart of the object-result function node. The awaited result may be a reference
	/// type and goes to an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0001<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			// Same order as the value variant: inputs are read first, the delegate is awaited, and
			// the write happens only on success.
			TResult val = await method(arg0, arg1, arg2, arg3);
			Result.Write(val, (ExecutionContext)context);
		}

		public AsyncObjectFunctionProxy_0001()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Sync node with inputs value, object, value, value. It wraps an Action, so there is no Result
	/// field and no constructor.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0002<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		/// <summary>
		/// Inputs are evaluated in order and the Action is called once. Nothing is written back, so
		/// the node's only effect is whatever the delegate does.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			method(arg0, arg1, arg2, arg3);
		}

	}

	/// <summary>
	/// Function node with inputs value, object, value, value and an unmanaged result. The
	/// constraints move from T1 to T0 to match the swapped slots.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0002<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ValueOutput<TResult> Result;


		/// <summary>
		/// Works the same way as the other sync function nodes: evaluate in order, call, then
		/// write. An exception skips the write.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			TResult value = method(arg0, arg1, arg2, arg3);
			Result.Write(value, (ExecutionContext)context);
		}

		public SyncValueFunctionProxy_0002()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Function node with inputs value, object, value, value and an unconstrained result, so it
	/// writes to an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0002<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ObjectOutput<TResult> Result;


		protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			TResult value = method(arg0, arg1, arg2, arg3);
			Result.Write(value, (ExecutionContext)context);
		}

		public SyncObjectFunctionProxy_0002()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async node with inputs value, object, value, value and no output. Its task completes or
	/// faults together with the delegate's task.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0002<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			await method(arg0, arg1, arg2, arg3);
		}
	}

	/// <summary>
	/// Async function node with inputs value, object, value, value and an unmanaged result, written
	/// after the await.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0002<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			TResult val = await method(arg0, arg1, arg2, arg3);
			Result.Write(val, (ExecutionContext)context);
		}

		public AsyncValueFunctionProxy_0002()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async function node with inputs value, object, value, value and an unconstrained result
	/// written to an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0002<T0, T1, T2, T3, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			// The awaited value is written with the same context that was used to read the inputs.
			TResult val = await method(arg0, arg1, arg2, arg3);
			Result.Write(val, (ExecutionContext)context);
		}

		public AsyncObjectFunctionProxy_0002()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Sync node with two object inputs followed by two value inputs, wrapping an Action. Only T2
	/// and T3 are constrained to unmanaged.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0003<T0, T1, T2, T3> : DataModelMethodProxy<Action<T0, T1, T2, T3>> where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		/// <summary>
		/// Arg0 and Arg1 are both ObjectInput reads. Evaluation order is still 0 to 3 before the
		/// single Action call.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			method(arg0, arg1, arg2, arg3);
		}

	}

	/// <summary>
	/// Function node with inputs object, object, value, value and an unmanaged result written to a
	/// ValueOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0003<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ValueOutput<TResult> Result;


		protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			TResult value = method(arg0, arg1, arg2, arg3);
			Result.Write(value, (ExecutionContext)context);
		}

		public SyncValueFunctionProxy_0003()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Function node with inputs object, object, value, value and an unconstrained result written
	/// to an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0003<T0, T1, T2, T3, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, TResult>> where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;

		public readonly ObjectOutput<TResult> Result;


		/// <summary>
		/// Same evaluate-call-write sequence as the other sync function nodes. The write is skipped
		/// if anything before it throws.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			TResult value = method(arg0, arg1, arg2, arg3);
			Result.Write(value, (ExecutionContext)context);
		}

		public SyncObjectFunctionProxy_0003()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async node with inputs object, object, value, value and no output. All reads happen before
	/// the delegate is invoked and awaited.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0003<T0, T1, T2, T3> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, Task>> where T2 : unmanaged where T3 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		protected override async Task Execute(Func<T0, T1, T2, T3, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			// Awaiting here passes the delegate's completion, fault or cancellation on to the task
			// returned by Execute.
			await method(arg0, arg1, arg2, arg3);
		}
	}
}
