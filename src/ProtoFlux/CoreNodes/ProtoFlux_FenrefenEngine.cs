/*
 * Turns delegates of five parameters into graph nodes. Each class declares one input field per
 * parameter. Its Execute override reads the five inputs from the execution context in order, calls
 * the delegate it is handed and, in the function forms, writes the returned value to a Result
 * output. Parameters constrained to unmanaged are read through ValueInput fields and the others
 * through ObjectInput fields, so each suffix group fixes one layout. Sync classes call the
 * delegate directly, while async classes await its Task before any write.
 */
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Wraps an Action of five parameters laid out as object, object, value, object, value. T2 and
	/// T4 are constrained to unmanaged and are read through ValueInput fields, while T0, T1 and T3
	/// may be any type and use ObjectInput. No output is declared because the Action returns
	/// nothing.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
	public class SyncMethodProxy_000B<T0, T1, T2, T3, T4> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4>>
		where T2 : unmanaged
		where T4 : unmanaged
	{
		/// <summary>
		/// Feeds the first delegate argument. The fallback given to Evaluate is default(T0), which
		/// is null for a reference type and zero-filled for a value type.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <summary>
		/// A ValueInput to match the unmanaged constraint on T2. Execute passes the arguments by
		/// position, so each field's kind and type must line up with the delegate parameter of the
		/// same index.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// Reads Arg0 through Arg4 in order, then calls method once with the five results. Each
		/// Evaluate call casts the engine context to ExecutionContext, the type the extension
		/// methods take. Nothing here catches exceptions, so a throwing input or delegate ends
		/// Execute with that exception.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			// Inputs are evaluated in order from 0 to 4, so any work done while evaluating an
			// earlier input finishes before a later one is read.
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// Runs only after all five inputs have been read, each exactly once for this Execute
			// call.
			method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	/// <summary>
	/// Has the same input layout as SyncMethodProxy_000B but wraps a Func that returns TResult.
	/// TResult is also constrained to unmanaged, so the value goes to a ValueOutput. It carries the
	/// same name string as the object-result class that follows it; the two differ only in output
	/// kind.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
	public class SyncValueFunctionProxy_000B<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, TResult>>
		where T2 : unmanaged
		where T4 : unmanaged
		where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// Readonly, so only the constructor can assign it. The constructor creates it with this
		/// node as owner, and it is the target of every Write in Execute.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Evaluates in the same order as the method proxy, then writes the delegate's return value
		/// to Result. Example: if the delegate returns arg2 + arg4 with int types, inputs of 3 and
		/// 4 write 7.
		/// </summary>
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// If the delegate throws, the Write below is never reached.
			TResult val = method(arg0, arg1, arg2, arg3, arg4);
			// Runs only after the delegate has returned, and uses the same context cast as the
			// Evaluate calls.
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}
		/// <summary>
		/// Builds the output once per node instance. Result has no other initializer, so without
		/// this line it would still be null when Execute reaches Write.
		/// </summary>
		public SyncValueFunctionProxy_000B()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Object-result counterpart of SyncValueFunctionProxy_000B. TResult has no constraint here, so
	/// the result goes through an ObjectOutput and may be a reference type.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
	public class SyncObjectFunctionProxy_000B<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, TResult>>
		where T2 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// An ObjectOutput because TResult is unconstrained. A null returned by the delegate is
		/// passed to Write unchanged.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		/// <summary>
		/// Identical to the value form apart from the output kind the result is written to.
		/// </summary>
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			TResult p_value = method(arg0, arg1, arg2, arg3, arg4);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, p_value, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}
		/// <summary>
		/// Assigns the readonly output with this node as owner; Execute relies on it being
		/// non-null.
		/// </summary>
		public SyncObjectFunctionProxy_000B()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async form of the method proxy, for a delegate that returns a Task. It derives from
	/// DataModelAsyncMethodProxy, whose Execute returns a Task, so callers can wait for the
	/// delegate's work to finish.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
	public class AsyncMethodProxy_000B<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task>>
		where T2 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// All inputs are read synchronously before the first await. The arguments therefore
		/// reflect the context as it was when Execute began, not when the Task completes.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// A faulted or canceled Task is rethrown by this await, so Execute's own Task ends the
			// same way. A null Task returned by method throws NullReferenceException here.
			await method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	/// <summary>
	/// Async value-result form with the same input layout. The delegate returns a Task of TResult,
	/// and TResult must be unmanaged because the result goes to a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_000B<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task<TResult>>>
		where T2 : unmanaged
		where T4 : unmanaged
		where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// Written only after the awaited Task completes successfully, so it is never written with
		/// a partial result.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Evaluates the five inputs, awaits the delegate's Task, then writes its result. The
		/// context parameter captured at the start is the one used for Write after resuming.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// If this await throws, the Write below is skipped and the exception ends Execute's
			// Task.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}
		/// <summary>
		/// Creates the ValueOutput for this node; the readonly field cannot be set after
		/// construction.
		/// </summary>
		public AsyncValueFunctionProxy_000B()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async object-result form. TResult is unconstrained, so the awaited value goes through an
	/// ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_000B<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task<TResult>>>
		where T2 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// ObjectOutput because TResult may be any type, including a reference type whose awaited
		/// value is null.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		/// <summary>
		/// Same sequence as the async value form: read every input, await the delegate, then write.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// Execution stops here until the delegate's Task finishes; later nodes see Result only
			// after this line completes.
			TResult p_value = await method(arg0, arg1, arg2, arg3, arg4);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, p_value, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}
		/// <summary>
		/// Assigns the owned ObjectOutput; Execute writes through it after every successful await.
		/// </summary>
		public AsyncObjectFunctionProxy_000B()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Second layout, value, value, object, object, value: T0, T1 and T4 are unmanaged and read as
	/// values, while T2 and T3 are read as objects. Otherwise it behaves like SyncMethodProxy_000B.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
	public class SyncMethodProxy_000C<T0, T1, T2, T3, T4> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T4 : unmanaged
	{
		/// <summary>
		/// The first two parameters are ValueInputs here, matching the unmanaged constraints on T0
		/// and T1.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		/// <summary>
		/// T2 has no constraint in this layout, so it uses ObjectInput, unlike position 2 in the
		/// 000B group.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// Reads inputs 0 to 4 in order and calls the Action once; there is no output to write.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// Its return type is void, so nothing is written back to the context.
			method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	/// <summary>
	/// Value-result function for the 000C layout. TResult is unmanaged and is written to a
	/// ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
	public class SyncValueFunctionProxy_000C<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, TResult>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T4 : unmanaged
		where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// Created in the constructor and written after every completed call to the delegate.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Evaluates all five inputs, calls the delegate, then writes its return value. Example: a
		/// delegate returning arg0 * arg1 with int inputs 6 and 7 writes 42.
		/// </summary>
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// A throw from the delegate stops Execute before the write.
			TResult val = method(arg0, arg1, arg2, arg3, arg4);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}
		/// <summary>
		/// Assigns the readonly ValueOutput with this node as owner.
		/// </summary>
		public SyncValueFunctionProxy_000C()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Object-result function for the 000C layout. TResult is unconstrained, so the result uses an
	/// ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Function Proxy", false)]
	public class SyncObjectFunctionProxy_000C<T0, T1, T2, T3, T4, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, TResult>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// ObjectOutput for an unconstrained TResult; whatever the delegate returns, null included,
		/// is handed to Write.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// Value reaches Result only if this call returns normally.
			TResult p_value = method(arg0, arg1, arg2, arg3, arg4);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, p_value, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}
		/// <summary>
		/// Creates the ObjectOutput; leaving it unset would pass null to Write.
		/// </summary>
		public SyncObjectFunctionProxy_000C()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async method form for the 000C layout. The returned Task finishes only after the delegate's
	/// Task has finished.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Method Proxy", false)]
	public class AsyncMethodProxy_000C<T0, T1, T2, T3, T4> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// Inputs are read before the await, so changes to them while the delegate runs do not
		/// reach its arguments.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// A fault or cancellation of the delegate's Task passes through this await to the
			// caller of Execute.
			await method(arg0, arg1, arg2, arg3, arg4);
		}
	}
	/// <summary>
	/// Async value-result form for the 000C layout, with TResult constrained to unmanaged.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_000C<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T4 : unmanaged
		where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Reads the inputs, awaits the Task of TResult, then writes the awaited value to Result in
		/// the same context.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// No write happens if the Task faults or is canceled.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, val, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}
		/// <summary>
		/// Assigns the ValueOutput once; it serves every later Execute call on this node.
		/// </summary>
		public AsyncValueFunctionProxy_000C()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async object-result form for the 000C layout. The awaited value of an unconstrained TResult
	/// goes to an ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_000C<T0, T1, T2, T3, T4, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		/// <summary>
		/// Same order as the other async function forms: inputs first, then the await, then a
		/// single write.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// Waits for the delegate's Task; its result is written only once this line completes.
			TResult p_value = await method(arg0, arg1, arg2, arg3, arg4);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, p_value, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context);
		}
		/// <summary>
		/// Assigns the ObjectOutput with this node as owner.
		/// </summary>
		public AsyncObjectFunctionProxy_000C()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Third layout, object, value, object, object, value: only T1 and T4 are unmanaged and read as
	/// values, and the other three are read as objects. It wraps an Action and declares no output.
	/// </summary>
	[global::ProtoFlux.Core.NodeNameAttribute("Method Proxy", false)]
	public class SyncMethodProxy_000D<T0, T1, T2, T3, T4> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4>>
		where T1 : unmanaged
		where T4 : unmanaged
	{
		/// <summary>
		/// T0 is unconstrained here and is read through ObjectInput, with default(T0) as the
		/// Evaluate fallback.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		/// <summary>
		/// A ValueInput because T1 is unmanaged in this layout.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <summary>
		/// Reads Arg0 through Arg4 in order, then calls the Action once with the results.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T0));
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T1));
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T2));
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T3));
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, (global::ProtoFlux.Runtimes.Execution.ExecutionContext)context, default(T4));
			// Called once per Execute, after all five inputs have been read.
			method(arg0, arg1, arg2, arg3, arg4);
		}
	}
}
