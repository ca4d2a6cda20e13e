/*
 * Node types that let a graph call a delegate with eight arguments. Each node reads its eight
 * inputs from the execution context in order, Arg0 to Arg7, and passes them to the delegate its
 * base class hands to Execute. The function forms then write the returned value to their Result
 * output. In every class, a type parameter constrained to unmanaged is read through a ValueInput
 * and the others through an ObjectInput, and TResult goes to a ValueOutput only when it is
 * constrained to unmanaged. The _0058 set reads Arg0 as a value and the _0059 set reads it as an
 * object; the other seven inputs match across both sets.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS0109
#pragma warning disable CS1591

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Async method proxy of the _0058 set. Execute finishes when the delegate's Task completes,
    /// and the node writes no output.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0058<T0, T1, T2, T3, T4, T5, T6, T7> :
        DataModelAsyncMethodProxy<global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task>>
        		where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
    {
        /// <summary>
        /// Arg0, Arg1, Arg2, Arg5 and Arg7 are value inputs because T0, T1, T2, T5 and T7 are
        /// constrained to unmanaged. Arg3, Arg4 and Arg6 are object inputs because their type
        /// parameters have no constraint.
        /// </summary>
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// An async method runs synchronously up to its first await, so all eight inputs are read
        /// before the delegate starts and before Execute yields.
        /// </summary>
        protected override async Task Execute(global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
        {
            // Each input is evaluated against this context with default(T0) as the second
            // argument. The reads go in argument order, Arg0 first and Arg7 last.
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // If the Task faults or is cancelled, awaiting it rethrows, and the exception leaves
            // Execute.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }
    
    /// <summary>
    /// Value-result form of the async proxy: the delegate returns Task&lt;TResult&gt; with TResult
    /// constrained to unmanaged, so the awaited value goes to a ValueOutput. For example,
    /// &lt;int,int,int,string,string,int,string,float,double&gt; would read three ints, then two
    /// strings, an int, a string and a float, and publish a double.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0058<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
        DataModelAsyncMethodProxy<global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task<TResult>>>
        		where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
    {
        /// <summary>
        /// Same input layout as AsyncMethodProxy_0058: value inputs at positions 0, 1, 2, 5 and 7,
        /// and object inputs at 3, 4 and 6.
        /// </summary>
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// Readonly, so it can only be assigned in the constructor below, which creates it with
        /// this node as the owner argument.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
        /// <summary>
        /// Inputs are read before the await and the output is written after it, so Execute can
        /// complete later than the call that started it.
        /// </summary>
        protected override async Task Execute(global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            // Evaluating all inputs up front fixes the argument values even if upstream values
            // change while the Task is pending.
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // If the awaited Task throws, the next line does not run, and Result is not written
            // for this call.
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Passes the same context the inputs were read from, so the output write belongs to
            // the same execution as the inputs.
            Result.Write(val, context);
        }
        /// <summary>
        /// Execute writes to Result, so the output must exist before any execution; creating it
        /// here guarantees that for every instance.
        /// </summary>
        public AsyncValueFunctionProxy_0058()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Object-result form: TResult has no unmanaged constraint, so the awaited value goes to an
    /// ObjectOutput. The inputs and order of steps match AsyncValueFunctionProxy_0058, and it
    /// shares that class's node name.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0058<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
        DataModelAsyncMethodProxy<global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task<TResult>>>
        		where T0 : unmanaged where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// Created in the constructor below with this node as the owner argument; readonly keeps it
        /// from being replaced later.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
        protected override async Task Execute(global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // Execution resumes here only after the Task completes; a fault or cancellation skips
            // the write below.
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(val, context);
        }
        /// <summary>
        /// Creates the object output that Execute writes to.
        /// </summary>
        public AsyncObjectFunctionProxy_0058()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Synchronous method proxy of the _0059 set, wrapping an Action. T0 has no unmanaged
    /// constraint here, so Arg0 is an object input.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_0059<T0, T1, T2, T3, T4, T5, T6, T7> :
        DataModelMethodProxy<global::System.Action<T0,T1,T2,T3,T4,T5,T6,T7>>
        		where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
    {
        /// <summary>
        /// Object inputs are at positions 0, 3, 4 and 6, and value inputs at 1, 2, 5 and 7,
        /// matching the unmanaged constraints on T1, T2, T5 and T7.
        /// </summary>
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// Runs entirely on the caller's thread: the delegate is invoked directly, and Execute
        /// returns as soon as it returns.
        /// </summary>
        protected override void Execute(global::System.Action<T0,T1,T2,T3,T4,T5,T6,T7> method, FenrefenEngineContext context)
        {
            // All eight reads finish before the delegate runs, so an input that throws while being
            // evaluated stops the call before the delegate runs.
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // An exception thrown by the delegate propagates out of Execute unchanged.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Synchronous function proxy whose result is unmanaged and goes to a ValueOutput. It shares
    /// its node name with the object-result form below.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0059<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
        DataModelMethodProxy<global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,TResult>>
        		where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// Assigned once in the constructor; Execute writes to it after every call that returns
        /// normally.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
        /// <summary>
        /// The result is written as soon as the delegate returns, within the same call to Execute.
        /// </summary>
        protected override void Execute(global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // If the delegate throws, the write below is skipped and the exception leaves Execute.
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Uses the same context the inputs were read from, tying the output to this execution.
            Result.Write(val, context);
        }
        /// <summary>
        /// Creates the value output before any Execute call can write to it.
        /// </summary>
        public SyncValueFunctionProxy_0059()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Synchronous function proxy for a TResult without an unmanaged constraint, so the value goes
    /// to an ObjectOutput. Its inputs match SyncValueFunctionProxy_0059.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0059<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
        DataModelMethodProxy<global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,TResult>>
        		where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// Readonly output owned by this node and created in the constructor.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
        protected override void Execute(global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // The delegate's return value is passed straight to Result with no conversion or null
            // check.
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Reached only when the delegate returns normally.
            Result.Write(val, context);
        }
        /// <summary>
        /// Creates the object output that Execute depends on.
        /// </summary>
        public SyncObjectFunctionProxy_0059()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Async method proxy of the _0059 set: Arg0 is an object input, and the node completes when
    /// the delegate's Task does.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0059<T0, T1, T2, T3, T4, T5, T6, T7> :
        DataModelAsyncMethodProxy<global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task>>
        		where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
    {
        /// <summary>
        /// Input layout matches SyncMethodProxy_0059: object inputs at 0, 3, 4 and 6, and value
        /// inputs at 1, 2, 5 and 7.
        /// </summary>
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// All inputs are read synchronously before the first await, then the delegate's Task is
        /// awaited.
        /// </summary>
        protected override async Task Execute(global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // Awaiting propagates a fault or cancellation of the Task out of Execute.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }
    
    /// <summary>
    /// Async function proxy with an object Arg0 and an unmanaged TResult, whose awaited value goes
    /// to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0059<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
        DataModelAsyncMethodProxy<global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task<TResult>>>
        		where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged where TResult : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// Written only after the awaited Task completes successfully.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
        protected override async Task Execute(global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // The delegate is invoked only after all eight inputs have been read. Its Task is
            // awaited, and the node's work resumes here when the Task completes.
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Skipped when the await above throws, so the output is not written for a failed call.
            Result.Write(val, context);
        }
        /// <summary>
        /// Result must be created here because it is readonly and Execute writes to it.
        /// </summary>
        public AsyncValueFunctionProxy_0059()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Async function proxy with an object Arg0 and a TResult without an unmanaged constraint,
    /// whose value goes to an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0059<T0, T1, T2, T3, T4, T5, T6, T7, TResult> :
        DataModelAsyncMethodProxy<global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task<TResult>>>
        		where T1 : unmanaged where T2 : unmanaged where T5 : unmanaged where T7 : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
        public global::ProtoFlux.Core.ObjectInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ObjectInput<T6> Arg6;
        public global::ProtoFlux.Core.ValueInput<T7> Arg7;
        /// <summary>
        /// Readonly object output created in the constructor with this node as the owner argument.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
        protected override async Task Execute(global::System.Func<T0,T1,T2,T3,T4,T5,T6,T7,global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>(context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>(context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>(context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>(context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>(context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>(context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>(context, default(T6));
            T7 arg7 = Arg7.Evaluate<T7>(context, default(T7));
            // If the Task faults or is cancelled, the exception leaves Execute here and the write
            // below does not happen.
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Written with the same context the inputs were read from, after the Task has
            // completed.
            Result.Write(val, context);
        }
        /// <summary>
        /// Creates the object output before any Execute call can write to it.
        /// </summary>
        public AsyncObjectFunctionProxy_0059()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }
}
