/*
 * Wraps six-argument delegates as graph nodes. There is one class for each combination of sync or
 * async call, no result, unmanaged result or other result, and which arguments are unmanaged. Each
 * class derives from DataModelMethodProxy or DataModelAsyncMethodProxy, closed over its own
 * delegate type, and its overridden Execute receives that delegate and a FenrefenEngineContext.
 * Execute reads Arg0 through Arg5 in order with that context and invokes the delegate once with
 * them. Function variants then write the return value to Result with the same context. Parameters
 * constrained to unmanaged get ValueInput fields and all others get ObjectInput fields, and the
 * same split picks ValueOutput or ObjectOutput for the result.
 */
using System;
using System.Threading.Tasks;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using Elements.Core;
using Elements.Assets;
using Elements.Quantity;
using Elements.Data;
using ProtoFlux.Core;
using ProtoFlux.Runtimes;
using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Runtimes.Execution.Nodes;

#pragma warning disable
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Async function node whose arguments 2 and 3 are unmanaged and read through value inputs. Its
    /// awaited result is also unmanaged, so it lands on a ValueOutput. Arguments 0, 1, 4 and 5
    /// carry no constraint.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_0033<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        /// <summary>
        /// Readonly, so the output port stays fixed for the node's lifetime and can only be
        /// assigned in the constructor.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public AsyncValueFunctionProxy_0033()
        {
            // Passing this makes the node the owner of its output port; Execute relies on Result
            // already existing when it writes.
            Result = new ValueOutput<TResult>(this);
        }

        /// <summary>
        /// All six inputs are evaluated before the delegate is invoked, so the delegate sees the
        /// values they had at that moment. Each Evaluate gets default(Tn) as its default value, for
        /// example 0 for an int argument and null for a string argument.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // The call blocks nothing here; Execute resumes only when the delegate's task
            // completes. If the delegate throws or its task faults, the exception ends up in the
            // task Execute returns and Result is not written.
            TResult val7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // Written with the same context object used to read the inputs, after the await has
            // resumed.
            Result.Write(val7, context);
        }
    }
    /// <summary>
    /// Same argument layout as the class above, but TResult has no unmanaged constraint. The result
    /// therefore goes to an ObjectOutput and may be a reference type or a struct that holds
    /// references.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_0033<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T2 : unmanaged where T3 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_0033()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            TResult val7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // With TResult = string, a completed task carrying null writes null to Result
            // unchanged; nothing here filters the value.
            Result.Write(val7, context);
        }
    }
    /// <summary>
    /// Synchronous action node where arguments 0, 1 and 3 are unmanaged value inputs and arguments
    /// 2, 4 and 5 are object inputs. With no return value it has no Result field and no
    /// constructor.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_0034<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // The delegate returns nothing, so the node's only effect is what the delegate does;
            // an exception from it propagates straight out of Execute.
            method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }
    /// <summary>
    /// Synchronous function with the same argument layout as the class above and an unmanaged
    /// TResult written to a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_0034<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_0034()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // Invoked inline with no await, so the value is written to Result within the same
            // Execute call that read the inputs.
            TResult val7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(val7, context);
        }
    }
    /// <summary>
    /// Synchronous function with arguments 0, 1 and 3 unmanaged and an unconstrained TResult, so
    /// the result uses an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_0034<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_0034()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // If the delegate throws, the next line is skipped and Result keeps whatever it held
            // before.
            TResult val7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(val7, context);
        }
    }
    /// <summary>
    /// Async action node with arguments 0, 1 and 3 unmanaged. It has no result, so the task from
    /// Execute completes when the delegate's task does.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_0034<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // Because Execute is async, an exception thrown synchronously by the delegate and a
            // fault in the task it returns both surface through Execute's own task.
            await method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }
    /// <summary>
    /// Async function with arguments 0, 1 and 3 unmanaged and an unmanaged TResult written to a
    /// ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_0034<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public readonly ValueOutput<TResult> Result;

        public AsyncValueFunctionProxy_0034()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // For TResult = int and a delegate returning a task completed with 5, val7 is 5 and 5
            // is written to Result after resumption.
            TResult val7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(val7, context);
        }
    }
    /// <summary>
    /// Async function with arguments 0, 1 and 3 unmanaged and an unconstrained TResult, so the
    /// awaited value goes to an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_0034<T0, T1, T2, T3, T4, T5, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T3 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_0034()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            TResult val7 = await method(arg0, arg1, arg2, arg3, arg4, arg5);
            // The write uses the context passed to this Execute call, not one captured elsewhere,
            // so reads and the write share one context.
            Result.Write(val7, context);
        }
    }
    /// <summary>
    /// Synchronous action node where only arguments 1 and 3 are unmanaged value inputs and
    /// arguments 0, 2, 4 and 5 are object inputs.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_0035<T0, T1, T2, T3, T4, T5> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5>> where T1 : unmanaged where T3 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // Evaluation order Arg0 to Arg5 is fixed by the statement order above, so any input
            // with side effects runs in that order before the call.
            method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }
    /// <summary>
    /// Synchronous function with arguments 1 and 3 unmanaged and an unmanaged TResult written to a
    /// ValueOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_0035<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T3 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_0035()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // TResult is unmanaged, so the returned value is stored into the output by value.
            TResult val7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(val7, context);
        }
    }
    /// <summary>
    /// Synchronous function with arguments 1 and 3 unmanaged and an unconstrained TResult, so the
    /// result uses an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_0035<T0, T1, T2, T3, T4, T5, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, TResult>> where T1 : unmanaged where T3 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_0035()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            TResult val7 = method(arg0, arg1, arg2, arg3, arg4, arg5);
            Result.Write(val7, context);
        }
    }
    /// <summary>
    /// Async action node with arguments 1 and 3 unmanaged and no result port. Execute's task
    /// finishes only after the delegate's task completes.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_0035<T0, T1, T2, T3, T4, T5> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, Task>> where T1 : unmanaged where T3 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            // Nothing follows the await, so completion of this task signals only that the
            // delegate's work has finished.
            await method(arg0, arg1, arg2, arg3, arg4, arg5);
        }
    }
}

#pragma warning restore
