/*
 * Wraps delegates of seven arguments as graph nodes. Each class reads its seven inputs from the
 * execution context in argument order, calls the delegate it is given, and, where the delegate
 * returns a value, writes that value to its Result output. The generic constraints decide each
 * port's kind: a type parameter constrained to unmanaged is read through a ValueInput, and any
 * other through an ObjectInput. TResult chooses between ValueOutput and ObjectOutput in the same
 * way. Sync classes call the delegate directly, while async classes await the returned Task before
 * writing.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Port layout: positions 1–5 and the result are unmanaged, so they use value ports, while
	/// positions 0 and 6 are unconstrained and use object ports. Changing a constraint means
	/// changing the matching field type too, or the field declaration no longer compiles against
	/// the Evaluate call.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0041<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
		where TResult : unmanaged
	{
		/// <summary>
		/// Inputs are public fields rather than properties and are not assigned here, unlike
		/// Result, which is created in the constructor.
		/// </summary>
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Readonly and bound to this node in the constructor, so every instance owns exactly one
		/// output for the delegate's return value.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// Evaluates all seven inputs before the call, in order Arg0 through Arg6. If the delegate
		/// throws, the Write below is skipped and Result keeps whatever it held before.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);

			// The result is written only after the delegate returns, so a downstream reader sees
			// it only once the call has completed.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		/// <summary>
		/// Constructing the output with this ties it to the node. Keep this in the constructor,
		/// because Result is readonly and cannot be assigned later.
		/// </summary>
		public SyncValueFunctionProxy_0041()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Unlike the sync class above, T0 is also unmanaged here, so Arg0 is a ValueInput and only
	/// Arg6 is an object port.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0040<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
		where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		public readonly ValueOutput<TResult> Result;

		protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			// Every ValueInput here is evaluated with default(T) passed as a second argument. The
			// ObjectInput on Arg6 is called without one.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			// All inputs are read before the delegate is invoked, so their values are fixed before
			// the first await.
			T6 arg6 = Arg6.Evaluate(context);

			// The delegate's Task is awaited before the write. If the task faults or is cancelled,
			// the await rethrows and Result is not written.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public AsyncValueFunctionProxy_0040()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Same ports as the sync value-function node, except TResult is unconstrained, so the result
	/// goes through an ObjectOutput and may be a reference type.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0041<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		/// <summary>
		/// ObjectOutput because TResult has no unmanaged constraint. For an unmanaged TResult, the
		/// ValueOutput variant above matches.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);

			// The return value is passed through as is, so a null returned by the delegate is
			// written as null.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_0041()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Positions 0–5 are unmanaged and go through value ports. The result is an object output, and
	/// only Arg6 is an object input.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0040<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		public readonly ObjectOutput<TResult> Result;

		protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			// Matching the other async classes with unmanaged inputs, each value port receives
			// default(T) as an extra Evaluate argument.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context);

			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0040()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Action variant: no return value, so there is no Result field and no constructor. The node's
	/// only effect is the delegate call itself.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0041<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Inputs are evaluated in the same Arg0 to Arg6 order as the function nodes, then passed
		/// positionally to the delegate.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);

			// Any exception from the delegate propagates out of Execute, because nothing here
			// catches it.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}

	/// <summary>
	/// The Task-returning counterpart of the Action node. It has the same ports and no output.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0041<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		/// <summary>
		/// These value inputs are evaluated without the default(T) argument, unlike the async
		/// function classes in this file.
		/// </summary>
		protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);

			// Execute completes only when the delegate's task does, so callers awaiting this node
			// observe its completion and any exception.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}


	/// <summary>
	/// Here T0 is unmanaged and T1 is not, so Arg0 is a value port and Arg1 an object port. Arg6
	/// stays an object port, and the result is a value output.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0042<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
		where T0 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
		where TResult : unmanaged
	{
		/// <summary>
		/// The port kinds follow the constraints position by position. Swapping the field types of
		/// Arg0 and Arg1 would break the Evaluate assignments below.
		/// </summary>
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		public readonly ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);

			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public SyncValueFunctionProxy_0042()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Same layout as the first sync value-function class: object ports at 0 and 6, and value ports
	/// for 1–5 and the result.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0041<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
		where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		public readonly ValueOutput<TResult> Result;

		protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			// Arg0 is an ObjectInput and is evaluated without a default argument, while Arg1–Arg5
			// receive default(T).
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context);

			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public AsyncValueFunctionProxy_0041()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async object-function node with object ports at 0 and 6 and an ObjectOutput result, because
	/// TResult is unconstrained.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0041<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		public readonly ObjectOutput<TResult> Result;

		protected async override Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
		{
			// The same mix as its value-output sibling: only the ValueInputs get a default(T)
			// argument.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context);

			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0041()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Action node with the _0042 layout: a value port at 0, object ports at 1 and 6, and value
	/// ports at 2–5.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0042<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
		where T0 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T4 : unmanaged
		where T5 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ValueInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;

		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);

			// The call happens after all inputs are read. Like the other sync nodes, nothing is
			// written afterwards.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
}
