/*
 * Nine generic node classes each wrap a delegate that takes eight parameters. Execute reads the
 * eight inputs from the context in the order Arg0 to Arg7, then calls the delegate; the function
 * variants also write its return value to Result using the same context. Each generic parameter
 * constrained to unmanaged is fed by a ValueInput and every other one by an ObjectInput: the first
 * three classes use value inputs at positions 1, 4 and 7, and the other six at positions 0, 4 and
 * 7. Result is a ValueOutput when TResult is constrained to unmanaged and an ObjectOutput
 * otherwise. The async variants await the delegate's task before writing, while the sync variants
 * call it directly.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.CoreNodes;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Awaits a delegate that returns a plain Task, so the node has no output. Execute completes
    /// when the delegate's task completes, and a fault in that task is rethrown by the await.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_006D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
                    where T1 : unmanaged
                            where T4 : unmanaged
                            where T7 : unmanaged
    {
        /// <summary>
        /// All eight inputs are evaluated before the first await, in declaration order, so they are
        /// read synchronously before Execute first yields. If any Evaluate call throws, the
        /// delegate is never invoked.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // Nothing is written after the await, so the only effect this node adds is waiting for
            // the returned task.
            await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }

        /// <summary>
        /// An ObjectInput because T0 carries no unmanaged constraint; its evaluated value becomes
        /// the delegate's first argument.
        /// </summary>
        public ObjectInput<T0> Arg0;

        /// <summary>
        /// A ValueInput, matching the unmanaged constraint on T1, as with Arg4 and Arg7. Keep each
        /// where clause and its field type in step when changing either one.
        /// </summary>
        public ValueInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;
    }





    /// <summary>
    /// Uses the same input layout as AsyncMethodProxy_006D, but the delegate's Task&lt;TResult&gt;
    /// yields an unmanaged result that is exposed through a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_006D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
                    where T1 : unmanaged
                            where T4 : unmanaged
                            where T7 : unmanaged
                        where TResult : unmanaged
    {
        /// <summary>
        /// Result is readonly, so this constructor is the only place it can be assigned; passing
        /// this makes the node the output's owner.
        /// </summary>
        public AsyncValueFunctionProxy_006D()
        {
            this.Result = new ValueOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // The await unwraps the task's value. For example, if TResult is int and the task
            // completes with 5, value9 is 5. If the task faults or is cancelled, the exception
            // propagates and the write below never runs.
            TResult value9 = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Written with the same context the inputs were evaluated against, and only after the
            // delegate's task has completed.
            this.Result.Write(value9, context);
        }

        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        /// <summary>
        /// Assigned once in the constructor; values reach it through Write with a context rather
        /// than by replacing the field.
        /// </summary>
        public readonly ValueOutput<TResult> Result;
    }

    /// <summary>
    /// Differs from AsyncValueFunctionProxy_006D only in leaving TResult unconstrained, so the
    /// awaited result of any type is written to an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_006D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
                    where T1 : unmanaged
                            where T4 : unmanaged
                            where T7 : unmanaged
    {
        /// <summary>
        /// The only place the readonly Result can be set; the node is passed as the output's owner.
        /// </summary>
        public AsyncObjectFunctionProxy_006D()
        {
            this.Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // An exception from the awaited task skips the write on the next line.
            TResult value9 = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Runs after the await with the context captured at the start of Execute.
            this.Result.Write(value9, context);
        }

        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        public readonly ObjectOutput<TResult> Result;
    }


    /// <summary>
    /// The synchronous counterpart, with value inputs at positions 0, 4 and 7. Execute evaluates
    /// the inputs, calls the Action directly and returns once it returns; there is no task and no
    /// output.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_006E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
    where T0 : unmanaged
 where T4 : unmanaged
 where T7 : unmanaged
    {
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // A direct call, so any exception the Action throws leaves Execute unchanged.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }

        /// <summary>
        /// A ValueInput here, unlike the ObjectInput first input of the _006D classes, because T0
        /// carries the unmanaged constraint.
        /// </summary>
        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        /// <summary>
        /// Together with Arg0 and Arg7, one of the three value inputs; the remaining five are
        /// object inputs.
        /// </summary>
        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;
    }


    /// <summary>
    /// Calls a Func synchronously and stores its unmanaged result through a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_006E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
                    where T0 : unmanaged
                            where T4 : unmanaged
                            where T7 : unmanaged
                        where TResult : unmanaged
    {
        /// <summary>
        /// Creates Result once, with this node as its owner.
        /// </summary>
        public SyncValueFunctionProxy_006E()
        {
            this.Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // The delegate runs inline with the eight evaluated arguments.
            TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Written right after the call inside the same Execute, so no await separates the
            // return from the write.
            this.Result.Write(value9, context);
        }

        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        public readonly ValueOutput<TResult> Result;
    }

    /// <summary>
    /// Behaves like SyncValueFunctionProxy_006E, but TResult may be any type, so the result goes to
    /// an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_006E<T0, T1, T2, T3, T4, T5, T6, T7, TResult>  : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
                    where T0 : unmanaged
                            where T4 : unmanaged
                            where T7 : unmanaged
    {
        /// <summary>
        /// Sets the readonly Result; this constructor is the only place that can happen.
        /// </summary>
        public SyncObjectFunctionProxy_006E()
        {
            this.Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // If the Func throws, Result is not written on this run.
            TResult value9 = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            this.Result.Write(value9, context);
        }

        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        public readonly ObjectOutput<TResult> Result;
    }




    /// <summary>
    /// The async form of SyncMethodProxy_006E with the same input layout; the node completes when
    /// the delegate's task completes.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_006E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
                    where T0 : unmanaged
                            where T4 : unmanaged
                            where T7 : unmanaged
    {
        /// <summary>
        /// Every input is read before the await, so the argument values are fixed before the
        /// delegate starts.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // Exceptions from the task surface through this await; nothing follows it.
            await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }

        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;
    }

    /// <summary>
    /// Awaits a Task&lt;TResult&gt; whose unmanaged result is written to a ValueOutput; inputs 0, 4
    /// and 7 are value inputs.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_006E<T0, T1, T2, T3, T4, T5, T6, T7, TResult>  : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
                    where T0 : unmanaged
                            where T4 : unmanaged
                            where T7 : unmanaged
                        where TResult : unmanaged
    {
        /// <summary>
        /// Assigns the readonly Result, owned by this node.
        /// </summary>
        public AsyncValueFunctionProxy_006E()
        {
            this.Result = new ValueOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // Execute suspends here until the delegate's task finishes, and the inputs are not
            // re-read afterwards.
            TResult value9 = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Uses the context passed into Execute, after the task has completed.
            this.Result.Write(value9, context);
        }

        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        public readonly ValueOutput<TResult> Result;
    }
    

    /// <summary>
    /// The unconstrained-result version of AsyncValueFunctionProxy_006E, writing through an
    /// ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_006E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
                    where T0 : unmanaged
                            where T4 : unmanaged
                            where T7 : unmanaged
    {
        /// <summary>
        /// The only assignment of the readonly Result.
        /// </summary>
        public AsyncObjectFunctionProxy_006E()
        {
            this.Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = this.Arg0.Evaluate(context);
            T1 arg1 = this.Arg1.Evaluate(context);
            T2 arg2 = this.Arg2.Evaluate(context);
            T3 arg3 = this.Arg3.Evaluate(context);
            T4 arg4 = this.Arg4.Evaluate(context);
            T5 arg5 = this.Arg5.Evaluate(context);
            T6 arg6 = this.Arg6.Evaluate(context);
            T7 arg7 = this.Arg7.Evaluate(context);
            // A faulted or cancelled task throws here, and the following write is skipped.
            TResult value9 = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Reached only after a successful await; it stores the task's value in the given
            // context.
            this.Result.Write(value9, context);
        }

        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        /// <summary>
        /// Its kind differs from AsyncValueFunctionProxy_006E's Result because TResult carries no
        /// unmanaged constraint here.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;
    }
}
