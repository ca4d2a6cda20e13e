/*
 * Defines ProtoFlux nodes that wrap a delegate with eight parameters and call it when the node
 * runs. Each node reads its eight inputs from the execution context, passes them to the delegate,
 * and, for the function variants, writes the return value to its Result output. A parameter gets a
 * ValueInput when its type is constrained to unmanaged and an ObjectInput otherwise, and the
 * result port follows the same rule. The synchronous variants override a void Execute from
 * DataModelMethodProxy, while the async ones override a Task-returning Execute from
 * DataModelAsyncMethodProxy and await the delegate before writing any result. The _000C classes
 * take T0 and T1 as values, whereas the _000D classes also take T0 as an object.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using FenrefenEngine.ProtoFlux.Runtimes.Execution.Nodes;
using FenrefenEngine.Undo;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using ProtoFlux.Runtimes.Execution.Nodes.Casts;
using ProtoFlux.Runtimes.Execution.Nodes.Math;
using ProtoFlux.Runtimes.Execution.Nodes.Operators;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using BepuPhysics;

#pragma warning disable CS1591, CS0612
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Wraps an eight-argument Action: T0, T1 and T4 to T7 must be unmanaged, while T2 and T3 are
	/// unconstrained. For example, with T0 as int and T2 as string, Arg0 becomes a
	/// ValueInput&lt;int&gt; and Arg2 becomes an ObjectInput&lt;string&gt;.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy")]
	public class SyncMethodProxy_000C<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		/// <summary>
		/// Each port type must match its parameter's constraint. A ValueInput needs an unmanaged
		/// type argument, so Arg2 and Arg3 stay ObjectInput because T2 and T3 carry no constraint.
		/// </summary>
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		/// <summary>
		/// Evaluates the ports in Arg0 to Arg7 order into locals, then makes a single call. Every
		/// argument is read before the delegate runs, so the method receives values from one pass
		/// over the inputs.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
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
	/// The same argument layout as the Action variant, but it wraps a Func whose return type is
	/// unmanaged. That is why its output is a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_000C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		/// <summary>
		/// Readonly and assigned only in the constructor, so every instance owns exactly one output
		/// port bound to itself.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		public SyncValueFunctionProxy_000C()
		{
			// Passing this ties the output to this node, so the result can be read from the node
			// that produced it.
			Result = new ValueOutput<TResult>(this);
		}

		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// The result is written only after the call returns. If the delegate throws, Write is
			// never reached and the output keeps whatever it held before.
			TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val9, context);
		}
	}
	/// <summary>
	/// Identical to the value-returning variant except that TResult has no unmanaged constraint, so
	/// the return value goes out through an ObjectOutput instead.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_000C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		/// <summary>
		/// An ObjectOutput is used because TResult may be a reference type here.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		public SyncObjectFunctionProxy_000C()
		{
			Result = new ObjectOutput<TResult>(this);
		}

		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val9, context);
		}
	}
	/// <summary>
	/// The async counterpart of the Action proxy. The delegate returns a Task, and the base type is
	/// DataModelAsyncMethodProxy rather than the synchronous proxy.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_000C<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		/// <summary>
		/// All inputs are read synchronously before the first await, so they are evaluated in the
		/// same context as the node's start.
		/// </summary>
		protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// Awaiting makes the returned Task complete only when the delegate's Task does. A
			// faulted Task rethrows its exception at this await.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// The async Func variant with an unmanaged TResult. The delegate returns Task&lt;TResult&gt;,
	/// and the awaited value goes to a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_000C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ValueOutput<TResult> Result;

		public AsyncValueFunctionProxy_000C()
		{
			Result = new ValueOutput<TResult>(this);
		}

		protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// Result.Write runs only after the awaited Task completes successfully, using the same
			// context object that was captured before the await.
			TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val9, context);
		}
	}
	/// <summary>
	/// Same as the value variant, but with an unconstrained TResult written through an
	/// ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_000C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ValueInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ObjectOutput<TResult> Result;

		public AsyncObjectFunctionProxy_000C()
		{
			Result = new ObjectOutput<TResult>(this);
		}

		protected override async Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			TResult val9 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// If the awaited Task faults or is cancelled, the exception leaves the method here and
			// Result is not updated.
			Result.Write(val9, context);
		}
	}
	/// <summary>
	/// Differs from the _000C Action proxy only in T0, which is unconstrained. Arg0 is therefore an
	/// ObjectInput, and only T1 and T4 to T7 remain value inputs.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy")]
	public class SyncMethodProxy_000D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		/// <summary>
		/// Arg0, Arg2 and Arg3 are object ports because their type parameters have no unmanaged
		/// constraint.
		/// </summary>
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		/// <summary>
		/// Same read-all-then-call order as the other variants. Arg0 is now read from an object
		/// port instead of a value port.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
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
	/// The _000D layout returning an unmanaged TResult, so its result leaves through a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_000D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ValueOutput<TResult> Result;

		public SyncValueFunctionProxy_000D()
		{
			Result = new ValueOutput<TResult>(this);
		}

		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// The return value is kept in a local and written to Result only after the call
			// completes without throwing.
			TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val9, context);
		}
	}
	/// <summary>
	/// The _000D layout returning an unconstrained TResult, written through an ObjectOutput. This
	/// is the only combination in the file where T0 and TResult are both unconstrained.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_000D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
	{
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
		public ObjectInput<T2> Arg2;
		public ObjectInput<T3> Arg3;
		public ValueInput<T4> Arg4;
		public ValueInput<T5> Arg5;
		public ValueInput<T6> Arg6;
		public ValueInput<T7> Arg7;

		public readonly ObjectOutput<TResult> Result;

		public SyncObjectFunctionProxy_000D()
		{
			Result = new ObjectOutput<TResult>(this);
		}

		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// The delegate is invoked with the arguments in declaration order, then its value is
			// written to Result on the next line using the same context.
			TResult val9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val9, context);
		}
	}
}
#pragma warning restore CS1591, CS0612
