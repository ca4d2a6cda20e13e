/*
 * Exposes a delegate with eight parameters as a graph node. Each class's Execute reads its eight
 * inputs from the given context in index order and calls the delegate it receives once; the
 * function forms then write the returned value to Result in that same context. Parameters whose
 * inputs are ValueInput fields are read with default(T) passed as a second argument, while
 * ObjectInput fields are read with the context alone. The 008A classes read Arg0 as a value input
 * and the 008B classes read it as an object input; in both, Arg1, Arg3 and Arg7 are object inputs
 * and Arg2, Arg4, Arg5 and Arg6 are value inputs. The async forms await the delegate's task before
 * writing anything, so a result is written only once that task has finished.
 */
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Synchronous node for a delegate with no return value, so Execute writes no output and a
	/// run's only effect is what the delegate does. The unmanaged constraints on T0, T2, T4, T5 and
	/// T6 line up with the parameters exposed as ValueInput fields.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy", false)]
	public class SyncMethodProxy_008A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <inheritdoc cref="SyncMethod.Arg0"/>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		/// <inheritdoc cref="SyncMethod.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="SyncMethod.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="SyncMethod.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="SyncMethod.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="SyncMethod.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="SyncMethod.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="SyncMethod.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

		/// <summary>
		/// The delegate comes in as a parameter; this method only gathers the arguments and invokes
		/// it, once per call.
		/// </summary>
		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			// The second argument handed to a value input is default(T0): 0 for an int, false for
			// a bool.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			// Object inputs get no second argument, and whatever Evaluate returns goes to the
			// delegate unchanged, with no null check in this method.
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			// All eight arguments are read before this call, so the delegate gets one complete
			// set; an exception it throws is not caught here and leaves Execute as is.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Function form whose result goes to a ValueOutput, which is why TResult carries an unmanaged
	/// constraint alongside the value-input parameters.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_008A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		/// <inheritdoc cref="SyncFunction.Arg0"/>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		/// <inheritdoc cref="SyncFunction.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="SyncFunction.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="SyncFunction.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="SyncFunction.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="SyncFunction.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="SyncFunction.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="SyncFunction.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <inheritdoc cref="SyncFunction.Result"/>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			// The inputs are read in the same order and with the same fallbacks as in the method
			// proxy above; only the handling of the return value differs.
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			// If the delegate throws here, the next line never runs and Result.Write is skipped
			// for this call.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The result is written with the same context the arguments were read from, so readers
			// of Result in that context see this call's value.
			Result.Write(val, context);
		}

		/// <summary>
		/// Result is readonly, so the constructor is the only place it can be assigned; each node
		/// instance builds its own output and passes itself in.
		/// </summary>
		public SyncValueFunctionProxy_008A()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Same node as the value-function form except that Result is an ObjectOutput, so TResult has
	/// no constraint and may be a reference type such as string.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_008A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <inheritdoc cref="SyncFunction.Arg0"/>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		/// <inheritdoc cref="SyncFunction.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="SyncFunction.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="SyncFunction.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="SyncFunction.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="SyncFunction.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="SyncFunction.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="SyncFunction.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <inheritdoc cref="SyncFunction.Result"/>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		/// <summary>
		/// Arguments are gathered exactly as in the value-function form; only the output type that
		/// receives the result changes.
		/// </summary>
		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			// A thrown exception skips the Write below, as in the value form.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_008A()
		{
			// Built once per instance, like the ValueOutput in the value form, with this node
			// passed in.
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Async form for a delegate returning a plain Task; Execute's own task completes only when the
	/// delegate's task does, and a fault in it surfaces through Execute's task.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Method Proxy", false)]
	public class AsyncMethodProxy_008A<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <inheritdoc cref="SyncMethod.Arg0"/>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		/// <inheritdoc cref="SyncMethod.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="SyncMethod.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="SyncMethod.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="SyncMethod.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="SyncMethod.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="SyncMethod.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="SyncMethod.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

		/// <summary>
		/// All eight Evaluate calls run before the first await, so they happen synchronously when
		/// Execute starts, against the context as it stands at that moment.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			// If the delegate returns null instead of a Task, this await throws a
			// NullReferenceException.
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Async function whose Task&lt;TResult&gt; result ends up in a ValueOutput, so TResult must be
	/// unmanaged here.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncValueFunctionProxy_008A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		/// <inheritdoc cref="AsyncFunction.Arg0"/>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		/// <inheritdoc cref="AsyncFunction.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="AsyncFunction.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="AsyncFunction.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="AsyncFunction.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="AsyncFunction.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="AsyncFunction.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="AsyncFunction.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <inheritdoc cref="AsyncFunction.Result"/>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

		/// <summary>
		/// The context parameter is kept across the await, so the same context object is used both
		/// to read the inputs and to write Result.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			// Control may leave Execute at this await; the argument values were captured into
			// locals beforehand, so later changes to the inputs do not affect this call.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Runs only after the awaited task completes successfully; a faulted or cancelled task
			// rethrows at the await and nothing is written.
			Result.Write(val, context);
		}

		/// <summary>
		/// Result is created once per node, with this passed in, because the readonly field cannot
		/// be assigned outside a constructor.
		/// </summary>
		public AsyncValueFunctionProxy_008A()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Object-output twin of the async value function: same argument handling, but Result is an
	/// ObjectOutput and TResult has no constraint.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
	public class AsyncObjectFunctionProxy_008A<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <inheritdoc cref="AsyncFunction.Arg0"/>
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		/// <inheritdoc cref="AsyncFunction.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="AsyncFunction.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="AsyncFunction.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="AsyncFunction.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="AsyncFunction.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="AsyncFunction.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="AsyncFunction.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <inheritdoc cref="AsyncFunction.Result"/>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		/// <summary>
		/// Evaluation, await and write follow the same sequence as the async value form; only the
		/// output type differs.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			// Exceptions from the delegate or its task propagate through this await and skip the
			// write below.
			TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(val, context);
		}

		public AsyncObjectFunctionProxy_008A()
		{
			// Each instance gets its own ObjectOutput, constructed with this node.
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Differs from the 008A method proxy only in Arg0: T0 has no unmanaged constraint and is read
	/// through an ObjectInput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Method Proxy", false)]
	public class SyncMethodProxy_008B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <inheritdoc cref="SyncMethod.Arg0"/>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		/// <inheritdoc cref="SyncMethod.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="SyncMethod.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="SyncMethod.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="SyncMethod.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="SyncMethod.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="SyncMethod.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="SyncMethod.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;

		protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			// Unlike 008A, Arg0 is read with the context alone, without a default(T0) argument.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			// The remaining inputs keep the 008A pattern: value inputs get default(T) as the
			// second argument, object inputs do not.
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			// Called once, after all eight arguments have been read; the delegate's return type is
			// void, so nothing follows.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	/// <summary>
	/// Synchronous value function with an object-typed Arg0; TResult stays unmanaged because Result
	/// is a ValueOutput.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_008B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		/// <inheritdoc cref="SyncFunction.Arg0"/>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		/// <inheritdoc cref="SyncFunction.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="SyncFunction.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="SyncFunction.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="SyncFunction.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="SyncFunction.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="SyncFunction.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="SyncFunction.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <inheritdoc cref="SyncFunction.Result"/>
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			// Arg0 comes from an ObjectInput here, so it is passed through as Evaluate returns it.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Reached only when the delegate returns normally; the value is written into the same
			// context the inputs were read from.
			Result.Write(val, context);
		}

		public SyncValueFunctionProxy_008B()
		{
			// The readonly output is created here for each instance, with this node passed in.
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
		}
	}
	/// <summary>
	/// Object-output form with an object-typed Arg0; neither T0 nor TResult is constrained, so both
	/// may be reference types.
	/// </summary>
	[global::ProtoFlux.Core.NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_008B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
	{
		/// <inheritdoc cref="SyncFunction.Arg0"/>
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		/// <inheritdoc cref="SyncFunction.Arg1"/>
		public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
		/// <inheritdoc cref="SyncFunction.Arg2"/>
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		/// <inheritdoc cref="SyncFunction.Arg3"/>
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		/// <inheritdoc cref="SyncFunction.Arg4"/>
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		/// <inheritdoc cref="SyncFunction.Arg5"/>
		public global::ProtoFlux.Core.ValueInput<T5> Arg5;
		/// <inheritdoc cref="SyncFunction.Arg6"/>
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		/// <inheritdoc cref="SyncFunction.Arg7"/>
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		/// <inheritdoc cref="SyncFunction.Result"/>
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;

		protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			// As in the other 008B classes, Arg0 is read without a fallback argument.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context);
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// Writes the delegate's return value as is, with no null check, into the ObjectOutput.
			Result.Write(val, context);
		}

		public SyncObjectFunctionProxy_008B()
		{
			// Result is assigned here because it is readonly; each node instance owns its own
			// ObjectOutput.
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
		}
	}
}
