/*
 * Wraps delegates of eight parameters as graph nodes, with one input field per parameter. Each
 * Execute reads the inputs from the execution context in order Arg0 to Arg7, calls the delegate it
 * is given, and, in the function variants, writes the return value to Result. Parameters
 * constrained to unmanaged use ValueInput and the others use ObjectInput; results are likewise
 * split into ValueOutput and ObjectOutput classes. The _0046 classes read T0 as a value input,
 * while the _0047 classes read it as an object input. The async variants await the returned task
 * before writing anything.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Awaitable proxy in which T0, T3, T4, T5 and T7 must be unmanaged and are read through
	/// ValueInput, while T1, T2 and T6 are read through ObjectInput. The delegate passed to Execute
	/// has the same eight parameters and returns a plain Task.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0046<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		/// <summary>
		/// Each input is evaluated once, before the delegate is called. A later change to an input
		/// during the await is not seen by the running call. If the task faults, the await rethrows
		/// the exception out of Execute.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0046<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		/// <summary>
		/// Readonly and created in the constructor with this node as its owner, so the output
		/// exists from construction onward and is never replaced.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		public AsyncValueFunctionProxy_0046()
		{
			Result = new ValueOutput<TResult>(this);
		}
		/// <summary>
		/// Follows the same evaluation order as the method proxy, then adds a write of the awaited
		/// value.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			var data = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Reached only after the task completes successfully. A faulted or canceled task
			// throws at the await, so Result is not written in this context.
			Result.Write(data, context);
		}
	}
	/// <summary>
	/// Inputs match the value variant, but TResult has no unmanaged constraint, so the result goes
	/// through ObjectOutput. Both classes share the display name "Async Function Proxy".
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0046<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ObjectOutput<TResult> Result;

		public AsyncObjectFunctionProxy_0046()
		{
			Result = new ObjectOutput<TResult>(this);
		}
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			var data = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The awaited value is written as is, so a null reference result is passed on to
			// Result unchanged.
			Result.Write(data, context);
		}
	}
	/// <summary>
	/// Synchronous proxy whose T0 has no unmanaged constraint and is read through ObjectInput. Only
	/// T3, T4, T5 and T7 come through ValueInput.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_0047<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		/// <summary>
		/// The delegate runs inline within Execute, with no awaiting. Nothing is written back,
		/// because an Action has no return value.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// TResult must be unmanaged here, so the return value goes through ValueOutput, while the
	/// inputs follow the _0047 layout.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_0047<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ValueOutput<TResult> Result;

		public SyncValueFunctionProxy_0047()
		{
			Result = new ValueOutput<TResult>(this);
		}
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			var data = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The value is written as soon as the delegate returns. For example, a delegate that
			// returns 42 for an int TResult writes 42 to Result in this context. If the delegate
			// throws, this line is not reached.
			Result.Write(data, context);
		}
	}
	/// <summary>
	/// Object counterpart of the synchronous value function proxy, for a TResult without an
	/// unmanaged constraint.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0047<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ObjectOutput<TResult> Result;

		public SyncObjectFunctionProxy_0047()
		{
			Result = new ObjectOutput<TResult>(this);
		}
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			var data = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The write follows the call directly, so any node reading Result in this context
			// after Execute gets the delegate's return value.
			Result.Write(data, context);
		}
	}
	/// <summary>
	/// Same parameter layout as the synchronous _0047 method proxy, but the delegate returns a Task
	/// that Execute awaits.
	/// </summary>
	[NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_0047<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;
		/// <summary>
		/// Because all eight arguments are gathered before the call, evaluation order stays the
		/// same whether the delegate completes at once or later.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Async _0047 function whose result must be unmanaged and is written through ValueOutput once
	/// the awaited task yields it.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0047<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ValueOutput<TResult> Result;

		public AsyncValueFunctionProxy_0047()
		{
			Result = new ValueOutput<TResult>(this);
		}
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			// The awaited value is held in data and written only after the task finishes, never
			// before.
			var data = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(data, context);
		}
	}
	/// <summary>
	/// Async _0047 function whose result has no unmanaged constraint and is written through
	/// ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0047<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ObjectInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ValueInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ObjectInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ObjectOutput<TResult> Result;

		public AsyncObjectFunctionProxy_0047()
		{
			Result = new ObjectOutput<TResult>(this);
		}
		/// <summary>
		/// Like every function proxy here, it evaluates all inputs first, then calls and awaits the
		/// delegate, then writes Result.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			var arg0 = Arg0.Evaluate(context);
			var arg1 = Arg1.Evaluate(context);
			var arg2 = Arg2.Evaluate(context);
			var arg3 = Arg3.Evaluate(context);
			var arg4 = Arg4.Evaluate(context);
			var arg5 = Arg5.Evaluate(context);
			var arg6 = Arg6.Evaluate(context);
			var arg7 = Arg7.Evaluate(context);
			var data = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// A completed task whose value is null writes null to Result rather than skipping the
			// write.
			Result.Write(data, context);
		}
	}
}
