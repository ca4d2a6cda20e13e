/*
 * Wraps eight-argument delegates as graph nodes: each class exposes one input field per delegate
 * parameter, and its Execute override reads those inputs from the execution context in parameter
 * order, calls the delegate it is handed, and in the function variants writes the returned value
 * to a Result output. Parameters constrained to unmanaged get ValueInput ports and the rest get
 * ObjectInput ports, so the _0082 and _0083 classes differ only in whether the first parameter is
 * a value or an object. Value function variants constrain TResult to unmanaged and write through a
 * ValueOutput, while object variants leave TResult open and use an ObjectOutput. Async variants
 * evaluate every input before awaiting and write the result only once the task completes.
 */
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	// FenrefenEngine.ProtoFlux.CoreNodes.AsyncMethodProxy_0082<T0, T1, T2, T3, T4, T5, T6, T7>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
	public class AsyncMethodProxy_0082<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// T0 is constrained to unmanaged in this class, so the first parameter is read through a
		/// ValueInput; the _0083 classes use an ObjectInput in this position instead.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		/// <summary>
		/// T1 and T7 carry no constraint and may be reference types, which is why they use
		/// ObjectInput while T2 through T6, all unmanaged, use ValueInput.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// The base class supplies the delegate to call; every input is evaluated against the same
		/// context, and default(T) is passed as the second argument of each Evaluate call.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			// Inputs are evaluated strictly from Arg0 to Arg7, so an input whose evaluation
			// depends on or changes shared context state sees the earlier ones already done.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// All eight values are captured before this await, so nothing is read from the context
			// after the method suspends; if the returned task faults, the exception rethrows here
			// and the task from Execute faults with it.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}

		/// <summary>
		/// This node has no output port to create, so the constructor body is empty.
		/// </summary>
		public AsyncMethodProxy_0082()
		{
		}
	}
	// FenrefenEngine.ProtoFlux.CoreNodes.AsyncValueFunctionProxy_0082<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0082<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		/// <summary>
		/// Same port layout as AsyncMethodProxy_0082: a value first parameter, an object second and
		/// last parameter, and value parameters in between.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// Declared readonly, so it can only be assigned in the constructor below; the port itself
		/// is fixed for the node's lifetime.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Follows the same evaluate-then-await steps as the method proxy, adding a write of the
		/// awaited result to Result.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// If the task faults or is canceled, the exception leaves Execute here and the Write
			// below is never reached.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// TResult is unmanaged in this class, and the in modifier hands Write a readonly
			// reference to the local rather than a copy.
			Result.Write(in val, context);
		}

		public AsyncValueFunctionProxy_0082()
		{
			// The output is constructed with this node as its argument; leaving it unassigned
			// would leave the readonly Result null and make the Write in Execute fail.
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	// FenrefenEngine.ProtoFlux.CoreNodes.AsyncObjectFunctionProxy_0082<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0082<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// ObjectOutput is used because TResult has no unmanaged constraint here, so reference-type
		/// results such as strings can be returned.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		/// <summary>
		/// Same argument handling as AsyncValueFunctionProxy_0082; only the output port type and
		/// the Write call differ.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// A faulted or canceled task throws here, so Result is written only for a completed
			// task.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Unlike the value variant, the result is passed by value with no in modifier.
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0082()
		{
			// Binds the object output to this node; the field is readonly, so the constructor is
			// the only place it can be set.
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	// FenrefenEngine.ProtoFlux.CoreNodes.SyncMethodProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7>
	[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
	public class SyncMethodProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// Both T0 and T1 are unconstrained in the _0083 classes, so the first two parameters use
		/// ObjectInput ports.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// Synchronous counterpart: the delegate runs to completion inside Execute, and any
		/// exception it throws goes straight out to the caller with no task involved.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			// The eight evaluations run in order before the call; a default(T) argument is given
			// for each, matching the async classes.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The Action's result is discarded; this node produces no output value.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	// FenrefenEngine.ProtoFlux.CoreNodes.SyncValueFunctionProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
	[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
	public class SyncValueFunctionProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		/// <summary>
		/// Uses the same _0083 port layout as SyncMethodProxy_0083.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// Value output, which requires TResult to be unmanaged as the class constraint enforces.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Evaluates every input, invokes the Func synchronously and writes its return value before
		/// returning.
		/// </summary>
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// If the delegate throws, the exception propagates out of Execute and Result is not
			// written.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Passed with in, so Write receives a readonly reference to the local value.
			Result.Write(in val, context);
		}

		public SyncValueFunctionProxy_0083()
		{
			// Must run before Execute writes to Result; the readonly field can be set only here.
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	// FenrefenEngine.ProtoFlux.CoreNodes.SyncObjectFunctionProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
	[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
	public class SyncObjectFunctionProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// Same _0083 input layout; only the output type differs from SyncValueFunctionProxy_0083.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// ObjectOutput, since TResult is unconstrained in this class and may be a reference type
		/// or null.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// A null result from the delegate is passed straight to Write without checking.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Passed by value, matching the other object outputs in this document.
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_0083()
		{
			// Creates the output bound to this node before any Execute call can write it.
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	// FenrefenEngine.ProtoFlux.CoreNodes.AsyncMethodProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
	public class AsyncMethodProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// The _0083 async variant: the first two parameters use ObjectInput ports because T0 and
		/// T1 are unconstrained.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// Every input is read before the delegate is called and awaited, so none of them is read
		/// after the suspension point.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// A faulted task rethrows here; there is no output to leave unwritten.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}

		/// <summary>
		/// No outputs, so nothing needs creating in the constructor.
		/// </summary>
		public AsyncMethodProxy_0083()
		{
		}
	}
	// FenrefenEngine.ProtoFlux.CoreNodes.AsyncValueFunctionProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		/// <summary>
		/// Port layout matches AsyncMethodProxy_0083.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// Value output for an unmanaged TResult, written after the await completes.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Evaluates all inputs, awaits the delegate's task, then writes the awaited value to
		/// Result.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The write below runs only if the task completes successfully; faults and
			// cancellations throw here.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The in modifier passes a readonly reference to the awaited value.
			Result.Write(in val, context);
		}

		public AsyncValueFunctionProxy_0083()
		{
			// Creates the readonly output with this node as its argument.
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	// FenrefenEngine.ProtoFlux.CoreNodes.AsyncObjectFunctionProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7, TResult>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_0083<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// Same inputs as AsyncValueFunctionProxy_0083; only the result constraint and output type
		/// differ.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ValueInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <summary>
		/// ObjectOutput, since TResult is unconstrained in this class.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		/// <summary>
		/// Same evaluate-then-await order as the other async classes, ending with an object write.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
			// The awaited result is taken as is, and may be null when TResult is a reference type.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Passed by value, unlike the in used for value outputs.
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0083()
		{
			// Binds Result to this node; Execute depends on this having run before it writes.
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
}
