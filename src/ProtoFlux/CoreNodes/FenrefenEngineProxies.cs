/*
 * These classes wrap a delegate of five arguments as a graph node. Execute receives the delegate
 * from its base class, reads the five inputs from the context in order Arg0 to Arg4, calls the
 * delegate, and, when it returns something, writes that to Result. Classes vary in three ways: a
 * sync base (DataModelMethodProxy) or an async base (DataModelAsyncMethodProxy), a ValueOutput
 * result for unmanaged TResult or an ObjectOutput result for any TResult, and which slot uses an
 * ObjectInput. With suffix 0000 every slot is a ValueInput, with 0001 Arg0 is an ObjectInput, and
 * with 0002 Arg1 is an ObjectInput.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Sync proxy for a function whose five arguments and result are all unmanaged, so each one
	/// travels through ValueInput or ValueOutput ports.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0000<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
	{
		/// <summary>
		/// A ValueInput port needs an unmanaged type, which is why every T here carries the
		/// unmanaged constraint.
		/// </summary>
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		/// <summary>
		/// Readonly, so the port is created once in the constructor and stays the same object for
		/// the node's lifetime.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// Each Evaluate call is given default(T) as its fallback, so an int argument would arrive
		/// as 0 in that case.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
		{
			// All inputs are read before the call, in order Arg0 to Arg4, so the delegate only
			// ever sees fully gathered arguments.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// If the delegate throws, the next line never runs and Result keeps whatever it held
			// before.
			TResult value = method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		/// <summary>
		/// The output is constructed with this node as its owner, which ties the port to this node
		/// instance.
		/// </summary>
		public SyncValueFunctionProxy_0000()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Same as the value variant, except TResult has no unmanaged constraint, so a reference-type
	/// result goes out through an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0000<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		/// <summary>
		/// ObjectOutput carries no type constraint, which lets TResult be any type, including one
		/// that may be null.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// The delegate's return value, null included, is written straight to the output with
			// no check.
			TResult value = method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		public SyncObjectFunctionProxy_0000()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async proxy for a method with no result; the node has no output port, so only the delegate's
	/// side effects are visible.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0000<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		/// <summary>
		/// The delegate is awaited, so this Execute's task completes only after the method's own
		/// task does.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// A faulted task rethrows here, and that exception propagates out of Execute to the
			// async base.
			await method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	/// <summary>
	/// Async counterpart of the sync value function proxy; the result is unmanaged and goes out
	/// through a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0000<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// Result is written only after the awaited task succeeds, so a cancelled or faulted
			// task leaves the output unchanged.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		public AsyncValueFunctionProxy_0000()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async function proxy whose unconstrained result goes out through an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0000<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		/// <summary>
		/// Like the sync object variant, this port accepts results of any type.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// The write happens after the await, in whatever context the continuation resumes on,
			// using the same context object passed to Execute.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		public AsyncObjectFunctionProxy_0000()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Sync proxy for an action where Arg0 is an ObjectInput, so T0 has no unmanaged constraint
	/// while T1 to T4 keep it.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0001<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		/// <summary>
		/// Object slot; its default(T0) fallback is null when T0 is a reference type.
		/// </summary>
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		/// <summary>
		/// Nothing is written after the call because an Action returns no value.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// Exceptions from the method propagate out of Execute unhandled.
			method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	/// <summary>
	/// Sync function proxy with an object first argument and an unmanaged result on a ValueOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0001<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
		{
			// Apart from the object input for Arg0, evaluation and ordering match the all-value
			// variant.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			TResult value = method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		public SyncValueFunctionProxy_0001()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Sync function proxy with an object first argument and an unconstrained result on an
	/// ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0001<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
		{
			// Arg0 comes through an ObjectInput, and the remaining four arguments come through
			// ValueInputs.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			TResult value = method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		public SyncObjectFunctionProxy_0001()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async method proxy with an object first argument and no output.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0001<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task> method, FenrefenEngineContext context)
		{
			// Arguments are read synchronously before the delegate runs, so inputs that change
			// during the await do not affect this call.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			await method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	/// <summary>
	/// Async function proxy with an object first argument and an unmanaged result.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0001<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// The await suspends Execute here, and Result gets its value only once the returned
			// task succeeds.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		public AsyncValueFunctionProxy_0001()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async function proxy with an object first argument and an unconstrained result.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0001<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// A null result from a completed task is written as it is.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		public AsyncObjectFunctionProxy_0001()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Sync action proxy where the second slot, Arg1, is the ObjectInput, so T1 is the one
	/// unconstrained argument type.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0002<T0, T1, T2, T3, T4> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ValueInput<T0> Arg0;

		/// <summary>
		/// Sole object slot in this class, placed at the second position.
		/// </summary>
		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		protected override void Execute(Action<T0, T1, T2, T3, T4> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			// Reads the object input in its positional order, between Arg0 and Arg2.
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	/// <summary>
	/// Sync function proxy with an object second argument and an unmanaged result written to a
	/// ValueOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0002<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			// Same call and write sequence as the other sync function proxies, so a throwing
			// delegate skips the write.
			TResult value = method(arg0, arg1, arg2, arg3, arg4);
			Result.Write(value, context);
		}

		/// <summary>
		/// Creates the result port owned by this node, just as the other variants' constructors do.
		/// </summary>
		public SyncValueFunctionProxy_0002()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
}
