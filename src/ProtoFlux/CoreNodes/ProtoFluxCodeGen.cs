/*
 * Wraps a seven-parameter delegate as a graph node. Each class declares one input slot per
 * parameter, and its Execute override reads the slots in order Arg0 through Arg6 against the given
 * context, calls the delegate once, and, in the function variants, writes the return value to
 * Result. Parameters constrained to unmanaged are read through ValueInput and unconstrained ones
 * through ObjectInput, and the same split picks ValueOutput or ObjectOutput for the result. The
 * _0012 classes read Arg0 as a value while the _0013 classes read it as an object. Async variants
 * await the delegate's task before writing, so a faulted task leaves Result unwritten.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine;

namespace FenrefenEngine.ProtoFlux.CoreNodes 
{
	/// <summary>
	/// Synchronous and without a return value: the delegate is an Action, so nothing is written
	/// back and the node's whole effect is whatever the called method does.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0012<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0,T1,T2,T3,T4,T5,T6>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// Slot kinds follow the generic constraints: T1 and T4 carry no unmanaged constraint and
		/// so come in as ObjectInput, while T0, T2, T3, T5 and T6 come in as ValueInput. Changing a
		/// constraint means changing the matching slot type.
		/// </summary>
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;

		protected override void Execute(Action<T0,T1,T2,T3,T4,T5,T6> method, FenrefenEngineContext context)
		{
			// All seven arguments are evaluated before the call, in parameter order, each read
			// passing default(T) as its second argument. Reordering these lines changes the order
			// in which upstream values are pulled from the context.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// The delegate runs once per Execute. If it throws, the exception leaves Execute and
			// nothing further happens.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Same inputs as the method proxy, but the delegate returns a value. Because TResult is
	/// constrained to unmanaged, the result goes through a ValueOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0012<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Readonly and created in the constructor with this node passed as owner, so each instance
		/// has exactly one output, which cannot be swapped afterwards.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		public SyncValueFunctionProxy_0012()
		{
			Result = new ValueOutput<TResult>(this);
		}

		protected override void Execute(Func<T0,T1,T2,T3,T4,T5,T6,TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Write is reached only after the delegate returns, so a throwing delegate produces no
			// write for this context.
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
		}
	}
	/// <summary>
	/// Object-result counterpart of the value function proxy: TResult has no unmanaged constraint,
	/// so it may be a reference type, and a null return is passed to Write like any other value.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0012<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,TResult>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public readonly ObjectOutput<TResult> Result;

		public SyncObjectFunctionProxy_0012()
		{
			// The output is bound to this node at construction, before Execute can run, so Result
			// is never null inside Execute.
			Result = new ObjectOutput<TResult>(this);
		}

		protected override void Execute(Func<T0,T1,T2,T3,T4,T5,T6,TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// The return value is written with the same context that the arguments were evaluated
			// against.
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
		}
	}
	/// <summary>
	/// Derives from the async proxy base, and the delegate returns a Task. Execute awaits that
	/// task, so the node's own task completes only when the called method's task does.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0012<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;

		protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Awaiting here, rather than handing the task back, makes a faulted task rethrow its
			// exception out of Execute.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Async value function: the delegate yields Task&lt;TResult&gt; with TResult unmanaged, so the
	/// awaited result goes to a ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0012<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public readonly ValueOutput<TResult> Result;

		public AsyncValueFunctionProxy_0012()
		{
			Result = new ValueOutput<TResult>(this);
		}

		protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// The await finishes before Write runs, so Result receives the completed value. A
			// faulted or cancelled task throws at the await, and no write is made.
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
		}
	}
	/// <summary>
	/// Async object function: TResult is unconstrained, so the awaited result, which may be a
	/// reference or null, goes to an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0012<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public readonly ObjectOutput<TResult> Result;

		public AsyncObjectFunctionProxy_0012()
		{
			Result = new ObjectOutput<TResult>(this);
		}

		protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// All arguments are read before the delegate is started, so values are fixed at call
			// time and are not re-read while the task is pending.
			Result.Write(await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
		}
	}
	/// <summary>
	/// Differs from the _0012 method proxy only in T0: it has no unmanaged constraint here, so Arg0
	/// becomes an ObjectInput.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0013<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0,T1,T2,T3,T4,T5,T6>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// The slot layout is object, object, value, value, object, value, value, and it must keep
		/// matching the constraints on the class's type parameters.
		/// </summary>
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;

		protected override void Execute(Action<T0,T1,T2,T3,T4,T5,T6> method, FenrefenEngineContext context)
		{
			// Evaluation order and fallback are the same as in the _0012 classes, so wiring
			// behaves the same apart from Arg0's slot kind.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// _0013 value function: object-typed Arg0 with an unmanaged TResult written through a
	/// ValueOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0013<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,TResult>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public readonly ValueOutput<TResult> Result;

		public SyncValueFunctionProxy_0013()
		{
			Result = new ValueOutput<TResult>(this);
		}

		protected override void Execute(Func<T0,T1,T2,T3,T4,T5,T6,TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Runs once, synchronously. The write is skipped if the delegate throws.
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
		}
	}
	/// <summary>
	/// _0013 object function: object-typed Arg0 and an unconstrained TResult written through an
	/// ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0013<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,TResult>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public readonly ObjectOutput<TResult> Result;

		public SyncObjectFunctionProxy_0013()
		{
			Result = new ObjectOutput<TResult>(this);
		}

		protected override void Execute(Func<T0,T1,T2,T3,T4,T5,T6,TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Any return value, including null for reference types, is passed to Write once the
			// call completes.
			Result.Write(method(arg0, arg1, arg2, arg3, arg4, arg5, arg6), context);
		}
	}
	/// <summary>
	/// _0013 async method proxy: the same argument layout as the synchronous _0013 method proxy,
	/// with the delegate's Task awaited.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0013<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0,T1,T2,T3,T4,T5,T6,Task>> where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ObjectInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;

		protected override async Task Execute(Func<T0,T1,T2,T3,T4,T5,T6,Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// No result exists to write, so the node's task completes, or faults, exactly when the
			// awaited task does.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
}
