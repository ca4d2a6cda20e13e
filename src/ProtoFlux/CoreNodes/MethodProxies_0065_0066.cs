/*
 * Wraps delegates of seven arguments as graph nodes: each class gets a delegate in Execute, reads
 * all seven inputs from the context, calls the delegate and, for functions, writes the return
 * value to Result. The 0065 classes expose arguments 1, 3 and 4 as ValueInput because those type
 * parameters are constrained unmanaged, and the rest as ObjectInput. The 0066 classes do the same
 * for arguments 0, 3 and 4. Result is a ValueOutput when TResult is constrained unmanaged and an
 * ObjectOutput otherwise. Sync variants derive from DataModelMethodProxy and finish inside
 * Execute, while async variants derive from DataModelAsyncMethodProxy, return a Task and write
 * Result only after the awaited task completes.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Synchronous function node of the 0065 layout; TResult has no unmanaged constraint, so the
	/// return value goes out through an ObjectOutput, which lets reference types such as string be
	/// returned.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0065<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		/// <summary>
		/// Argument ports follow the delegate's parameter order, and each port's kind must match
		/// its type parameter's constraint, so changing a where clause means switching the matching
		/// field between ValueInput and ObjectInput.
		/// </summary>
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// Readonly and assigned only in the constructor, so the output is bound to this node from
		/// the moment the node exists.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
		{
			// Arguments are read in order Arg0 to Arg6 before the delegate runs, each with
			// default(T) as the second argument: 0 for a numeric value type, null for a reference
			// type.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// If the delegate throws, the next line is not reached and nothing is written to
			// Result by this call.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_0065()
		{
			// The double cast through object hands this node to the output as its owner, typed as
			// the Node its constructor takes.
			Result = new ObjectOutput<TResult>((Node)(object)this);
		}
	}
	/// <summary>
	/// Async counterpart of an action: the delegate returns a plain Task, so there is no Result
	/// port and the node's work ends when that task completes.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0065<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			// Awaiting the returned task makes this Execute complete only after the delegate's
			// work has finished; a faulted or canceled task rethrows here.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Shares its node name with the object variant below; the two differ only in the unmanaged
	/// constraint on TResult, which is what allows a ValueOutput here.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0065<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		/// <summary>
		/// ValueOutput is usable only because TResult is constrained unmanaged; for example TResult
		/// = double fits this class, string does not.
		/// </summary>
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
			// The delegate gets all seven evaluated values; control leaves Execute at the await
			// until the task completes.
			TResult val = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6));
			// Reached only when the awaited task completes successfully, so a faulted or canceled
			// task leaves Result unwritten by this call.
			Result.Write(val, context);
		}

		public AsyncValueFunctionProxy_0065()
		{
			Result = new ValueOutput<TResult>((Node)(object)this);
		}
	}
	/// <summary>
	/// Async function node of the 0065 layout whose result may be of any type, written through an
	/// ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0065<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ObjectInput<T0> Arg0;

		public ValueInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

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
			// Example: with TResult = string, a task that finishes with a string hands it to
			// Result.Write on the next line; a task whose result is null passes null to Write.
			TResult val = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6));
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0065()
		{
			Result = new ObjectOutput<TResult>((Node)(object)this);
		}
	}
	/// <summary>
	/// Synchronous action node of the 0066 layout, where arguments 0, 3 and 4 are unmanaged and use
	/// ValueInput ports; the delegate returns void, so no output is declared.
	/// </summary>
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_0066<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		/// <summary>
		/// Unlike the 0065 layout, the first argument is a value port here, so for example an
		/// Action whose first two parameters are int and string fits this layout but not the 0065
		/// one.
		/// </summary>
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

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
			// The delegate's side effects are this node's only effect; an exception from it
			// propagates out of Execute.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Synchronous function of the 0066 layout with an unmanaged TResult, so the result uses a
	/// ValueOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_0066<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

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
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			// Example: with T0 and TResult both int and a delegate returning its first argument
			// times 2, Arg0 evaluating to 21 makes this line write 42.
			Result.Write(val, context);
		}

		public SyncValueFunctionProxy_0066()
		{
			Result = new ValueOutput<TResult>((Node)(object)this);
		}
	}
	/// <summary>
	/// Same layout as the class above but without the unmanaged constraint on TResult, which is why
	/// Result is an ObjectOutput.
	/// </summary>
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_0066<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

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
			// The return value is held in a local so the write happens only once the call has
			// returned normally.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_0066()
		{
			Result = new ObjectOutput<TResult>((Node)(object)this);
		}
	}
	/// <summary>
	/// Async action for the 0066 layout; it awaits the delegate's Task and writes no output.
	/// </summary>
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0066<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

		public ObjectInput<T6> Arg6;

		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		}
	}
	/// <summary>
	/// Async function of the 0066 layout; TResult is unmanaged, so the awaited value goes to a
	/// ValueOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0066<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where TResult : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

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
			// All seven inputs are read before the call, so input values that change while the
			// task is pending are not seen by the delegate.
			TResult val = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6));
			Result.Write(val, context);
		}

		public AsyncValueFunctionProxy_0066()
		{
			Result = new ValueOutput<TResult>((Node)(object)this);
		}
	}
	/// <summary>
	/// Async function of the 0066 layout for results of any type, written through an ObjectOutput.
	/// </summary>
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_0066<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged
	{
		public ValueInput<T0> Arg0;

		public ObjectInput<T1> Arg1;

		public ObjectInput<T2> Arg2;

		public ValueInput<T3> Arg3;

		public ValueInput<T4> Arg4;

		public ObjectInput<T5> Arg5;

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
			TResult val = (await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6));
			// Result.Write gets the same context object that was used to read the arguments before
			// the await.
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_0066()
		{
			// Same owner binding as the other constructors; without it Result would stay null and
			// the Write in Execute would throw a NullReferenceException.
			Result = new ObjectOutput<TResult>((Node)(object)this);
		}
	}
}
