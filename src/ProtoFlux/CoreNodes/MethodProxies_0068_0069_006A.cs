/*
 * Wraps seven-parameter delegates as ProtoFlux nodes. Each class reads its seven inputs from the
 * execution context in order, calls the delegate passed to Execute with those values, and function
 * variants then write the return value to a Result output. Parameters constrained to unmanaged are
 * read through ValueInput, the others through ObjectInput. Result is a ValueOutput when TResult is
 * unmanaged and an ObjectOutput otherwise. Classes sharing a suffix share one layout of value and
 * object slots; they differ in being sync or async and in returning nothing, a value or an object.
 */
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Async function node in which T0, T1, T2 and T4 arrive as value inputs and T3, T5 and T6 as
	/// object inputs; because TResult is unmanaged, the awaited result goes to a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0068<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
		where TResult : unmanaged
	{
		/// <summary>
		/// Input slot for the first delegate parameter; it is not initialized in this class, and
		/// Execute reads it only through Evaluate against the current context.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// Readonly, so the output created in the constructor stays the same object for the node's
		/// lifetime; Execute writes to it only after the delegate's task completes.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		/// <summary>
		/// Evaluates the seven inputs in parameter order, awaits the task the delegate returns,
		/// then writes that task's result. Because the method is async, an exception from Evaluate
		/// or from the delegate is placed in the returned Task instead of being thrown to the
		/// caller directly, and in that case Result is not written.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			// Every argument is read before the delegate is called, so the delegate gets the
			// values captured here; a later change to an input while the task is pending does not
			// reach it.
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// Example: with TResult = int, a task that completes with 5 leaves result = 5; a
			// faulted or cancelled task makes the await rethrow, and the Write below is skipped.
			TResult result = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Writing after the await means Result only receives the value of a completed task,
			// and it uses the same context that supplied the inputs.
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
		}

		/// <summary>
		/// Creates the Result output bound to this node through `this`; because Result is readonly,
		/// this constructor is the only place it can be assigned.
		/// </summary>
		public AsyncValueFunctionProxy_0068()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Same as the class above except TResult is unconstrained, so reference types are allowed and
	/// the result is written through an ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0068<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged
		where T1 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// ObjectOutput counterpart of the value Result above, created once in the constructor.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// The awaited value is written unchanged, including null when TResult is a reference
			// type.
			TResult result = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
		}

		public AsyncObjectFunctionProxy_0068()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Synchronous method node for Action delegates, with T1, T2 and T4 as value inputs and T0, T3,
	/// T5 and T6 as object inputs; it has no output, so the delegate's own effects are its only
	/// outcome.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy")]
	public class SyncMethodProxy_0069<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
	{
		/// <summary>
		/// Unlike the _0068 classes, the first parameter uses an object input here because T0
		/// carries no unmanaged constraint.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// Reads the seven inputs in order and calls the delegate once, synchronously; an exception
		/// from Evaluate or from the delegate propagates straight out of Execute.
		/// </summary>
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// Nothing is written back to the context afterwards, so the delegate's side effects
			// are the node's whole result.
			method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}

		/// <summary>
		/// Empty because this variant has no output to create; the input fields stay as declared.
		/// </summary>
		public SyncMethodProxy_0069()
		{
		}
	}

	/// <summary>
	/// Synchronous function node with the _0069 slot layout; TResult is unmanaged, so the return
	/// value goes to a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0069<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
		where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// Created in the constructor and written at the end of each Execute call that does not
		/// throw.
		/// </summary>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// The call is synchronous, so its result is written within the same Execute call.
			// Example: with T1 and T4 as int and a delegate that adds arg1 and arg4, arg1 = 2 and
			// arg4 = 3 put 5 on Result.
			TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
		}

		public SyncValueFunctionProxy_0069()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Like the class above, but TResult is unconstrained and returned through an ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0069<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// Readonly ObjectOutput, assigned only in the constructor.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// If the delegate throws, the exception leaves Execute before the Write below, so no
			// write happens for that call.
			TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
		}

		public SyncObjectFunctionProxy_0069()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Async method node with the _0069 layout for delegates that return a plain Task; it has no
	/// Result, so completion of the awaited task is its only outcome.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0069<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// Evaluates all inputs before invoking, then awaits the returned Task, so the Task from
		/// Execute completes only after the delegate's work does.
		/// </summary>
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// A faulted or cancelled task rethrows here, and the exception flows into the Task
			// returned by Execute.
			await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}

		public AsyncMethodProxy_0069()
		{
		}
	}

	/// <summary>
	/// Async function node with the _0069 layout; its unmanaged TResult is written to a ValueOutput
	/// once the task completes.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0069<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
		where TResult : unmanaged
	{
		/// <summary>
		/// T0 is read through ObjectInput here, where AsyncValueFunctionProxy_0068 reads it through
		/// ValueInput.
		/// </summary>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// The await comes before the write, so Result is written only when the task completes
			// successfully.
			TResult result = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
		}

		public AsyncValueFunctionProxy_0069()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Object-result counterpart of the class above; TResult is unconstrained and written through
	/// an ObjectOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0069<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>>>
		where T1 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;

		public global::ProtoFlux.Core.ValueInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		/// <summary>
		/// Set once in the constructor to an ObjectOutput bound to this node.
		/// </summary>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, global::System.Threading.Tasks.Task<TResult>> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// Example: with TResult = string, a task that completes with "ok" leads the next line
			// to write "ok" to Result.
			TResult result = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
		}

		public AsyncObjectFunctionProxy_0069()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}

	/// <summary>
	/// Synchronous method node with the _006A layout: T0, T2 and T4 are value inputs and T1, T3, T5
	/// and T6 are object inputs; it has no output.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy")]
	public class SyncMethodProxy_006A<T0, T1, T2, T3, T4, T5, T6> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6>>
		where T0 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
	{
		/// <summary>
		/// In this layout T0 is a ValueInput again, while T1 becomes an ObjectInput because it has
		/// no unmanaged constraint.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;

		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// Invoked directly after the seven Evaluate calls; no return value is captured.
			method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}

		public SyncMethodProxy_006A()
		{
		}
	}

	/// <summary>
	/// Synchronous function node with the _006A layout; its unmanaged TResult goes to a
	/// ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_006A<T0, T1, T2, T3, T4, T5, T6, TResult> : global::FenrefenEngine.ProtoFlux.CoreNodes.DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
		where T0 : unmanaged
		where T2 : unmanaged
		where T4 : unmanaged
		where TResult : unmanaged
	{
		/// <summary>
		/// Value slot because T0 is constrained to unmanaged in this class.
		/// </summary>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;

		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;

		public global::ProtoFlux.Core.ValueInput<T2> Arg2;

		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;

		public global::ProtoFlux.Core.ValueInput<T4> Arg4;

		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;

		public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, global::FenrefenEngine.ProtoFlux.FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			// The return value is written within the same Execute call, so the output is set by
			// the time Execute returns without throwing.
			TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, result, context);
		}

		/// <summary>
		/// Result must be created here because it is readonly; without this line it would stay null
		/// and Write would receive a null output.
		/// </summary>
		public SyncValueFunctionProxy_006A()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
}
