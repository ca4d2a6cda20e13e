/*
 * Binds six-argument delegates to node inputs and outputs. Each class reads six inputs from the
 * given context and calls the delegate it is handed. The function variants then write the return
 * value to a Result output. Classes vary in three ways: synchronous or Task-returning delegate,
 * ValueOutput (unmanaged TResult) or ObjectOutput, and which parameters are unconstrained. In the
 * 0008 group only T3 lacks the unmanaged constraint, so it is read through an ObjectInput; in the
 * 0009 group T0 and T3 are. Every Execute evaluates Arg0 through Arg5 in order before the call,
 * and writes Result only after the call returns.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Action form of the 0008 layout. It has no output, so running the node has no effect beyond
	/// what the delegate itself does.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0008<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		/// <summary>
		/// Every parameter constrained to unmanaged gets a ValueInput. T3 has no constraint and
		/// gets an ObjectInput instead.
		/// </summary>
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
		{
			// Each input is evaluated against the same context, with the type's default as the
			// second argument. For example, that is 0 for an int or null for a reference-type T3.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			// All six arguments are computed before the call. If evaluating any input throws, the
			// delegate never runs.
			method(arg0, arg1, arg2, arg3, arg4, arg5);
		}
	}

	/// <summary>
	/// Same inputs as the method proxy, but TResult is constrained to unmanaged, so the return
	/// value goes to a ValueOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0008<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		/// <summary>
		/// Readonly, so the output created in the constructor stays the one attached to this node
		/// for its lifetime.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			// If the delegate throws, the Write below is skipped and Result is not written on this
			// run.
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
			Result.Write(value, context);
		}

		/// <summary>
		/// The output is constructed with this node as its argument, and it must be assigned here
		/// because the field is readonly.
		/// </summary>
		public SyncValueFunctionProxy_0008()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Function form for any TResult, including reference types and non-unmanaged structs, written
	/// through an ObjectOutput. A function returning string needs this class rather than the value
	/// form.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0008<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
			Result.Write(value, context);
		}

		public SyncObjectFunctionProxy_0008()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async counterpart of the 0008 method proxy: the delegate returns a Task and the base is
	/// DataModelAsyncMethodProxy.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0008<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		/// <summary>
		/// All six evaluations run synchronously before the first await. Inputs are therefore read
		/// when execution starts, not after the task finishes.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			// Awaiting means an exception from a faulted task, or cancellation of a canceled one,
			// propagates out of the Task this Execute returns.
			await method(arg0, arg1, arg2, arg3, arg4, arg5);
		}
	}

	/// <summary>
	/// Async value form: the delegate yields Task&lt;TResult&gt; with TResult unmanaged, and the
	/// unwrapped value goes to a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0008<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			// The value is written only after the awaited task completes successfully, and into
			// the same context that supplied the arguments.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
			Result.Write(value, context);
		}

		public AsyncValueFunctionProxy_0008()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async object form: TResult is unconstrained, so the awaited result goes to an ObjectOutput.
	/// For example, Task&lt;string&gt; needs this class.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0008<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			// A faulted task throws at this await, so Result is never written for that run.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
			Result.Write(value, context);
		}

		public AsyncObjectFunctionProxy_0008()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// 0009 layout: T0 and T3 are unconstrained and use ObjectInput, while T1, T2, T4 and T5 remain
	/// unmanaged value inputs. Action&lt;string,int,int,string,float,float&gt; fits this class but
	/// not the 0008 one, whose T0 must be unmanaged.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0009<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
		{
			// When T0 is a reference type, the default passed here is null. When T0 is a
			// non-unmanaged struct, it is that struct's zero-initialized value.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			method(arg0, arg1, arg2, arg3, arg4, arg5);
		}
	}

	/// <summary>
	/// Value-returning function over the 0009 layout. TResult must be unmanaged even though two
	/// arguments need not be.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0009<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			// Runs only after Arg0 through Arg5 have all been evaluated, in declaration order.
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
			Result.Write(value, context);
		}

		public SyncValueFunctionProxy_0009()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Object-returning function over the 0009 layout. With no constraint on TResult, a delegate
	/// with object-typed arguments can return a reference type.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0009<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5);
			Result.Write(value, context);
		}

		public SyncObjectFunctionProxy_0009()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async method form of the 0009 layout. Completion of the returned Task is what finishes this
	/// node's execution.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0009<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			await method(arg0, arg1, arg2, arg3, arg4, arg5);
		}
	}

	/// <summary>
	/// Async value function over the 0009 layout, writing the awaited unmanaged result to a
	/// ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0009<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			// The await unwraps Task<TResult>, so the ValueOutput receives the plain TResult and
			// not the task.
			TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5);
			Result.Write(value, context);
		}

		/// <summary>
		/// Same pattern as the other constructors: Result is created once here and bound to this
		/// node.
		/// </summary>
		public AsyncValueFunctionProxy_0009()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
}
