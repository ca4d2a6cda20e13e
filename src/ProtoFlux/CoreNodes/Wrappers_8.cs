using System;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Assets;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

/* ==WARNING!==
* This file is auto-generated, any changes will be overwritten
*/

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Async Method Proxy
	/// </summary>
	/// <typeparam name="T0">Async Function Argument Type 0 (CRITICAL)</typeparam>
	/// <typeparam name="T1">Async Function Argument Type 1 (CRITICAL)</typeparam>
	/// <typeparam name="T2">Async Function Argument Type 2 (CRITICAL)</typeparam>
	/// <typeparam name="T3">Async Function Argument Type 3 (CRITICAL)</typeparam>
	/// <typeparam name="T4">Async Function Argument Type 4 (CRITICAL) (unmanaged)</typeparam>
	/// <typeparam name="T5">Async Function Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Async Function Argument Type 6 (CRITICAL) (unmanaged)</typeparam>
	/// <typeparam name="T7">Async Function Argument Type 7 (CRITICAL)</typeparam>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_00AF<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
		where T4 : unmanaged
		where T6 : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ObjectInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ObjectInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ObjectInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ObjectInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ValueInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			// Inputs are read in argument order, 0 through 7, all before the call. An unconnected
			// input yields the default passed here: null for object inputs (T0 to T3, T5, T7) and
			// the zero value for the unmanaged value inputs (T4, T6).
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The awaited call runs with the eight values read before it; inputs that change while
			// the task is pending are not read again, and a faulted task throws here instead of
			// returning normally.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Async Function Proxy
	/// </summary>
	/// <typeparam name="T0">Async Function Argument Type 0 (CRITICAL)</typeparam>
	/// <typeparam name="T1">Async Function Argument Type 1 (CRITICAL)</typeparam>
	/// <typeparam name="T2">Async Function Argument Type 2 (CRITICAL)</typeparam>
	/// <typeparam name="T3">Async Function Argument Type 3 (CRITICAL)</typeparam>
	/// <typeparam name="T4">Async Function Argument Type 4 (CRITICAL) (unmanaged)</typeparam>
	/// <typeparam name="T5">Async Function Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Async Function Argument Type 6 (CRITICAL) (unmanaged)</typeparam>
	/// <typeparam name="T7">Async Function Argument Type 7 (CRITICAL)</typeparam>
	/// <typeparam name="TResult">Async Function Result Type (unmanaged)</typeparam>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_00AF<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
		where T4 : unmanaged
		where T6 : unmanaged
		where TResult : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ObjectInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ObjectInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ObjectInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ObjectInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ValueInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;
		/// <summary>
		/// Result Value
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			// Each argument is evaluated once into a local so the method sees one consistent
			// snapshot; an unconnected object input gives null, an unconnected value input gives
			// its zero value.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The result is taken only after the task completes, so the output is written after
			// the await rather than at the moment the node starts.
			TResult resultValue = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Write is reached only when the task completes without fault; if the call throws or
			// the task faults, Result keeps whatever it held before.
			Result.Write(resultValue, context);
		}

		/// <summary>
		/// Result is readonly, so it can be created only here or in its initializer; the output is
		/// bound to this node when it is constructed.
		/// </summary>
		public AsyncValueFunctionProxy_00AF()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async Function Proxy
	/// </summary>
	/// <typeparam name="T0">Async Function Argument Type 0 (CRITICAL)</typeparam>
	/// <typeparam name="T1">Async Function Argument Type 1 (CRITICAL)</typeparam>
	/// <typeparam name="T2">Async Function Argument Type 2 (CRITICAL)</typeparam>
	/// <typeparam name="T3">Async Function Argument Type 3 (CRITICAL)</typeparam>
	/// <typeparam name="T4">Async Function Argument Type 4 (CRITICAL) (unmanaged)</typeparam>
	/// <typeparam name="T5">Async Function Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Async Function Argument Type 6 (CRITICAL) (unmanaged)</typeparam>
	/// <typeparam name="T7">Async Function Argument Type 7 (CRITICAL)</typeparam>
	/// <typeparam name="TResult">Async Function Result Type (CRITICAL)</typeparam>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_00AF<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
		where T4 : unmanaged
		where T6 : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ObjectInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ObjectInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ObjectInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ObjectInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ValueInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;
		/// <summary>
		/// Result Value
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			// The object-result variant reads its inputs exactly like the value-result variant;
			// only the output kind differs, because TResult has no unmanaged constraint here.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// A task that completes with null is written to the output as null; nothing here
			// replaces it with a default.
			TResult resultValue = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(resultValue, context);
		}

		/// <summary>
		/// ObjectOutput is used because TResult may be a reference type; the unmanaged value-result
		/// variant uses ValueOutput instead.
		/// </summary>
		public AsyncObjectFunctionProxy_00AF()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Method Proxy
	/// </summary>
	/// <typeparam name="T0">Method Argument Type 0 (unmanaged)</typeparam>
	/// <typeparam name="T1">Method Argument Type 1 (unmanaged)</typeparam>
	/// <typeparam name="T2">Method Argument Type 2 (unmanaged)</typeparam>
	/// <typeparam name="T3">Method Argument Type 3 (unmanaged)</typeparam>
	/// <typeparam name="T4">Method Argument Type 4 (CRITICAL)</typeparam>
	/// <typeparam name="T5">Method Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Method Argument Type 6 (unmanaged)</typeparam>
	/// <typeparam name="T7">Method Argument Type 7 (CRITICAL)</typeparam>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_00B0<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ValueInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ValueInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ValueInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ValueInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ObjectInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			// In this layout arguments 0 to 3 and 6 are unmanaged and use value inputs, defaulting
			// to zero when unconnected; 4, 5 and 7 are object inputs, defaulting to null.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The call is synchronous, so all side effects of the method finish before Execute
			// returns; any exception it throws propagates to the caller.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Function Proxy
	/// </summary>
	/// <typeparam name="T0">Function Argument Type 0 (unmanaged)</typeparam>
	/// <typeparam name="T1">Function Argument Type 1 (unmanaged)</typeparam>
	/// <typeparam name="T2">Function Argument Type 2 (unmanaged)</typeparam>
	/// <typeparam name="T3">Function Argument Type 3 (unmanaged)</typeparam>
	/// <typeparam name="T4">Function Argument Type 4 (CRITICAL)</typeparam>
	/// <typeparam name="T5">Function Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Function Argument Type 6 (unmanaged)</typeparam>
	/// <typeparam name="T7">Function Argument Type 7 (CRITICAL)</typeparam>
	/// <typeparam name="TResult">Function Result Type (unmanaged)</typeparam>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_00B0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where TResult : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ValueInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ValueInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ValueInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ValueInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ObjectInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;
		/// <summary>
		/// Result Value
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			// All eight inputs are evaluated before the function runs, in argument order, so any
			// evaluation side effects happen in that order and only once per execution.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			TResult resultValue = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The result is written in the same context the inputs were read from, right after the
			// call returns; nothing is written if the function throws.
			Result.Write(resultValue, context);
		}

		/// <summary>
		/// The output is constructed with this node as its owner so it exists before any execution
		/// tries to write to it.
		/// </summary>
		public SyncValueFunctionProxy_00B0()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Function Proxy
	/// </summary>
	/// <typeparam name="T0">Function Argument Type 0 (unmanaged)</typeparam>
	/// <typeparam name="T1">Function Argument Type 1 (unmanaged)</typeparam>
	/// <typeparam name="T2">Function Argument Type 2 (unmanaged)</typeparam>
	/// <typeparam name="T3">Function Argument Type 3 (unmanaged)</typeparam>
	/// <typeparam name="T4">Function Argument Type 4 (CRITICAL)</typeparam>
	/// <typeparam name="T5">Function Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Function Argument Type 6 (unmanaged)</typeparam>
	/// <typeparam name="T7">Function Argument Type 7 (CRITICAL)</typeparam>
	/// <typeparam name="TResult">Function Result Type (CRITICAL)</typeparam>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_00B0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ValueInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ValueInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ValueInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ValueInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ObjectInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;
		/// <summary>
		/// Result Value
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			// Argument layout matches the other synchronous variants: value inputs for 0 to 3 and
			// 6, object inputs for 4, 5 and 7.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			TResult resultValue = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// A null result from the function is written unchanged to the object output.
			Result.Write(resultValue, context);
		}

		/// <summary>
		/// Object-result variant: ObjectOutput holds TResult, which has no unmanaged constraint in
		/// this class.
		/// </summary>
		public SyncObjectFunctionProxy_00B0()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async Method Proxy
	/// </summary>
	/// <typeparam name="T0">Async Method Argument Type 0 (unmanaged)</typeparam>
	/// <typeparam name="T1">Async Method Argument Type 1 (unmanaged)</typeparam>
	/// <typeparam name="T2">Async Method Argument Type 2 (unmanaged)</typeparam>
	/// <typeparam name="T3">Async Method Argument Type 3 (unmanaged)</typeparam>
	/// <typeparam name="T4">Async Method Argument Type 4 (CRITICAL)</typeparam>
	/// <typeparam name="T5">Async Method Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Async Method Argument Type 6 (unmanaged)</typeparam>
	/// <typeparam name="T7">Async Method Argument Type 7 (CRITICAL)</typeparam>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_00B0<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ValueInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ValueInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ValueInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ValueInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ObjectInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			// The asynchronous form reads its inputs in the same order and with the same defaults
			// as the synchronous one, all before the first await.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// Execute does not return until the awaited task finishes; a faulted task rethrows its
			// exception here.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Async Function Proxy
	/// </summary>
	/// <typeparam name="T0">Async Function Argument Type 0 (unmanaged)</typeparam>
	/// <typeparam name="T1">Async Function Argument Type 1 (unmanaged)</typeparam>
	/// <typeparam name="T2">Async Function Argument Type 2 (unmanaged)</typeparam>
	/// <typeparam name="T3">Async Function Argument Type 3 (unmanaged)</typeparam>
	/// <typeparam name="T4">Async Function Argument Type 4 (CRITICAL)</typeparam>
	/// <typeparam name="T5">Async Function Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Async Function Argument Type 6 (unmanaged)</typeparam>
	/// <typeparam name="T7">Async Function Argument Type 7 (CRITICAL)</typeparam>
	/// <typeparam name="TResult">Async Function Result Type (unmanaged)</typeparam>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_00B0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
		where TResult : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ValueInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ValueInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ValueInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ValueInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ObjectInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;
		/// <summary>
		/// Result Value
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			// Inputs are captured before awaiting, so the arguments passed reflect input values at
			// the start of execution.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			TResult resultValue = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Writing happens after the await; with a value output, a completed result is always
			// written, including a zero value.
			Result.Write(resultValue, context);
		}

		/// <summary>
		/// Result is created once per node instance and owned by it.
		/// </summary>
		public AsyncValueFunctionProxy_00B0()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async Function Proxy
	/// </summary>
	/// <typeparam name="T0">Async Function Argument Type 0 (unmanaged)</typeparam>
	/// <typeparam name="T1">Async Function Argument Type 1 (unmanaged)</typeparam>
	/// <typeparam name="T2">Async Function Argument Type 2 (unmanaged)</typeparam>
	/// <typeparam name="T3">Async Function Argument Type 3 (unmanaged)</typeparam>
	/// <typeparam name="T4">Async Function Argument Type 4 (CRITICAL)</typeparam>
	/// <typeparam name="T5">Async Function Argument Type 5 (CRITICAL)</typeparam>
	/// <typeparam name="T6">Async Function Argument Type 6 (unmanaged)</typeparam>
	/// <typeparam name="T7">Async Function Argument Type 7 (CRITICAL)</typeparam>
	/// <typeparam name="TResult">Async Function Result Type (CRITICAL)</typeparam>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_00B0<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T3 : unmanaged
		where T6 : unmanaged
	{
		/// <summary>
		/// Argument 0
		/// </summary>
		public ValueInput<T0> Arg0;
		/// <summary>
		/// Argument 1
		/// </summary>
		public ValueInput<T1> Arg1;
		/// <summary>
		/// Argument 2
		/// </summary>
		public ValueInput<T2> Arg2;
		/// <summary>
		/// Argument 3
		/// </summary>
		public ValueInput<T3> Arg3;
		/// <summary>
		/// Argument 4
		/// </summary>
		public ObjectInput<T4> Arg4;
		/// <summary>
		/// Argument 5
		/// </summary>
		public ObjectInput<T5> Arg5;
		/// <summary>
		/// Argument 6
		/// </summary>
		public ValueInput<T6> Arg6;
		/// <summary>
		/// Argument 7
		/// </summary>
		public ObjectInput<T7> Arg7;
		/// <summary>
		/// Result Value
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		/// <summary>
		/// Executes the referenced method or function
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			// Same evaluation order and defaults as the other asynchronous variants: zero for
			// value inputs, null for object inputs.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			TResult resultValue = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The completed result, which may be null, is written after the await returns; a
			// faulted task skips this write.
			Result.Write(resultValue, context);
		}

		/// <summary>
		/// ObjectOutput is needed here because TResult carries no unmanaged constraint.
		/// </summary>
		public AsyncObjectFunctionProxy_00B0()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
