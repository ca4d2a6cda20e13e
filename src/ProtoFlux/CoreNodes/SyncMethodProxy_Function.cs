/*
 * Wraps a delegate of eight arguments as a graph node: each class declares eight input fields, and
 * its Execute override reads them into locals and passes them to the delegate it receives. The
 * unmanaged constraints decide the input kind, so unmanaged arguments use ValueInput fields and
 * unconstrained ones use ObjectInput fields. The first six classes take their first four arguments
 * as objects and the last four as values, while the last three take only the fifth argument as an
 * object. Function variants also write the delegate's return value to a readonly Result output,
 * and async variants await the returned task before writing it.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Calls an Action of eight arguments and produces no output, so its whole effect is whatever
    /// the invoked method does.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_000F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
    {
        /// <summary>
        /// Arg0 to Arg3 are ObjectInput fields because T0 to T3 have no unmanaged constraint.
        /// </summary>
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        /// <summary>
        /// Arg4 to Arg7 are ValueInput fields, matching the unmanaged constraints on T4 to T7.
        /// </summary>
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;

        /// <summary>
        /// The base class supplies the delegate and the context, so this override only gathers
        /// arguments and makes the call.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
        {
            // Inputs are read in index order with default as the second argument of Evaluate,
            // which is null for reference types and the zero value for unmanaged types. All eight
            // are read before the delegate runs.
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            // If the delegate throws, the exception leaves Execute, because nothing here catches
            // it.
            method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Same as the method proxy, but TResult is constrained to unmanaged, so the return value goes
    /// to a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_000F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        /// <summary>
        /// Result is readonly, so the constructor is the only place it can be created.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        /// <summary>
        /// Passes this to the output so that the output is created with this node as its owner.
        /// </summary>
        public SyncValueFunctionProxy_000F()
        {
            Result = new ValueOutput<TResult>(this);
        }

        /// <summary>
        /// Reads the same eight inputs in the same order as the method proxy, then invokes the
        /// function.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            TResult value = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Writes to Result only after the invoke returns. If the function throws, this line is
            // skipped and Result gets no new value.
            Result.Write(value, context);
        }
    }

    /// <summary>
    /// Twin of the value function proxy for a TResult with no unmanaged constraint, so the return
    /// value goes to an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_000F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        /// <summary>
        /// An ObjectOutput is used because TResult may be a reference type here, in which case a
        /// null return is written as is.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_000F()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        /// <summary>
        /// Apart from the output type, this runs exactly like the value function proxy.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            TResult value = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }
    }

    /// <summary>
    /// Async counterpart of the method proxy. The delegate returns a Task, and Execute completes
    /// only when that task completes.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_000F<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;

        /// <summary>
        /// All inputs are evaluated before the delegate is called, so their values are fixed at
        /// call time and do not change while the task is pending.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            // Awaiting means a faulted or cancelled task rethrows here, out through the returned
            // Task.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Async function for an unmanaged TResult. The value is written to a ValueOutput once the Task
    /// of TResult finishes.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_000F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        /// <summary>
        /// Created in the constructor, like the synchronous variants.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public AsyncValueFunctionProxy_000F()
        {
            Result = new ValueOutput<TResult>(this);
        }

        /// <summary>
        /// Reads the eight inputs, awaits the function's task, and then writes its result.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            // Execution resumes here only after the task finishes. If the task faults, the
            // exception is rethrown and the write below does not happen.
            TResult value = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // The write uses the same context that the inputs were evaluated with.
            Result.Write(value, context);
        }
    }

    /// <summary>
    /// Async function for an unconstrained TResult, whose awaited result goes to an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_000F<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_000F()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        /// <summary>
        /// Same flow as the async value function proxy. Only the output type differs.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            // The await unwraps the Task of TResult, and a null result from a reference type is
            // passed on unchanged.
            TResult value = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }
    }

    /// <summary>
    /// Here only T4 lacks the unmanaged constraint, so Arg4 is the only object input and the other
    /// seven are value inputs.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_0010<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
    {
        /// <summary>
        /// Arg0 to Arg3 are ValueInput fields because T0 to T3 are constrained to unmanaged in this
        /// variant.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        /// <summary>
        /// Arg4 is the single ObjectInput, so evaluating it defaults to null for a reference type.
        /// </summary>
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;

        /// <summary>
        /// Evaluation order and invocation are the same as in the first method proxy. Only the
        /// input kinds differ.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            // Nothing is written afterwards, so an Action that throws leaves no trace on the node.
            method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Value-returning variant of the layout with a single object argument. TResult must be
    /// unmanaged.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0010<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        /// <summary>
        /// Arg4 matches the missing constraint on T4. The other inputs are value inputs.
        /// </summary>
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_0010()
        {
            Result = new ValueOutput<TResult>(this);
        }

        /// <summary>
        /// Reads all eight arguments, calls the function, and publishes its return value.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            // The return value is held in a local so it is written only once the call has
            // completed.
            TResult value = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }
    }

    /// <summary>
    /// Object-returning variant of the layout with a single object argument. TResult is
    /// unconstrained.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0010<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_0010()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        /// <summary>
        /// Follows the same flow as the value variant above and writes to an ObjectOutput instead.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default);
            T1 arg1 = Arg1.Evaluate(context, default);
            T2 arg2 = Arg2.Evaluate(context, default);
            T3 arg3 = Arg3.Evaluate(context, default);
            T4 arg4 = Arg4.Evaluate(context, default);
            T5 arg5 = Arg5.Evaluate(context, default);
            T6 arg6 = Arg6.Evaluate(context, default);
            T7 arg7 = Arg7.Evaluate(context, default);
            TResult value = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // The write is reached only if the invoke returns normally.
            Result.Write(value, context);
        }
    }
}
