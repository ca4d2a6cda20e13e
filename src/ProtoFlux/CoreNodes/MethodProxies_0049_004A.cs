/*
 * Wraps a seven-argument delegate as a graph node. Each class declares one input per argument and
 * reads them from the execution context in order, Arg0 through Arg6. It then invokes the delegate
 * the base class hands to Execute, and the function variants write the return value to Result.
 * Arguments whose type parameter must be unmanaged use value inputs and the rest use object
 * inputs, giving two layouts: value slots 1, 2, 4 and 5 for the _0049 set and 0, 2, 4 and 5 for
 * the _004A set. Sync variants call the delegate directly, while async variants await the returned
 * task before writing any result.
 */
#pragma warning disable CS0109
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Calls an Action and produces no result. T1, T2, T4 and T5 must be unmanaged so those slots
	/// can be value inputs, while T0, T3 and T6 may be any type and go through object inputs.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0049<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		/// <summary>
		/// The field order Arg0 to Arg6 matches the delegate's parameter order, so reordering these
		/// fields would feed values into the wrong parameters.
		/// </summary>
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// All seven inputs are read before the call, so the delegate sees one set of values taken
		/// together. Each read also passes the type's default, which is 0 for an int slot and null
		/// for a reference-typed object slot.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Nothing is written after this call, so if the delegate throws, the exception simply
			// leaves Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Same argument layout as the method proxy above. TResult is also constrained to unmanaged, so
	/// the return value leaves through a value output.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0049<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Assigned only in the constructor and readonly afterwards, so this output stays the same
		/// object for the node's whole lifetime.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// The result reaches Result only after the delegate returns, so a throwing delegate
			// leaves Result unwritten for this call.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		/// <summary>
		/// Builds Result with this node as its owner. This must happen at construction, because
		/// Execute writes to Result and the field cannot be reassigned later.
		/// </summary>
		public SyncValueFunctionProxy_0049()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Object-output counterpart of the value function proxy. TResult carries no constraint here,
	/// so reference types such as strings are allowed.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0049<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// An object output pairs with the unconstrained TResult, which the value output above
		/// cannot hold.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Same ordering as the value variant: evaluate all inputs, call the delegate once,
			// then write the result.
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_0049()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async form of the Action proxy. The delegate returns a Task, and Execute completes only when
	/// that task does.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0049<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Every input is evaluated synchronously before the first await, so the arguments reflect
		/// the moment of the call rather than the moment the task resumes.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// If the awaited task faults, its exception is rethrown here, so it surfaces from
			// Execute's returned task.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Async function proxy whose awaited result is unmanaged and therefore goes out through a
	/// value output.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0049<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ValueOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Awaiting unwraps Task<TResult> to the plain value. The write that follows uses the
			// same context object that was passed in at entry.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// This write only runs after the awaited task completes successfully; a faulted or
			// cancelled task skips it.
			Result.Write(val, context);
		}

		public AsyncValueFunctionProxy_0049()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async counterpart of the object function proxy, with no constraint on TResult.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0049<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ObjectOutput<TResult> Result;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Same sequence as the value variant: read all seven inputs, await the delegate's
			// task, then write its result.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		/// <summary>
		/// Creates the output before any Execute call can run, because the readonly field cannot be
		/// assigned later.
		/// </summary>
		public AsyncObjectFunctionProxy_0049()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Same as SyncMethodProxy_0049 except for the value/object split. T0 is now the unmanaged
	/// value input and T1 moves to an object input, while slots 2 to 6 stay as they were.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_004A<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		/// <summary>
		/// Unlike the _0049 set, the first argument here is a value input, matching the unmanaged
		/// constraint on T0.
		/// </summary>
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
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
	/// Value-result function proxy in the _004A layout. It additionally requires TResult to be
	/// unmanaged.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_004A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// Reads the inputs in declaration order, calls the delegate once, and writes the result,
		/// in that sequence.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public SyncValueFunctionProxy_004A()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Object-result function proxy in the _004A layout; TResult is unconstrained.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_004A<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// As in the other function proxies, Result is written only once the delegate has
			// returned normally.
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_004A()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async method proxy in the _004A layout. It awaits the delegate's Task and produces no
	/// output.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_004A<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ValueInput<T2> Arg2;

		public ObjectInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ValueInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// All arguments are captured before the await, so later changes to the inputs do not reach
		/// this invocation.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Execute's own task finishes only when the delegate's task does, and it carries over
			// any fault from that task.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
}
