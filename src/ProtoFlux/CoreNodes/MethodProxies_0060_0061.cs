/*
 * Turns seven-parameter delegates into graph nodes that read one input per parameter, call the
 * delegate the base proxy passes to Execute, and, for functions, write the return value to Result.
 * A parameter constrained to unmanaged gets a ValueInput and any other parameter gets an
 * ObjectInput. So the _0060 classes read T0 to T4 as values and T5 and T6 as objects, while the
 * _0061 classes also read T0 as an object. The return type picks the output the same way:
 * ValueOutput when TResult is unmanaged, ObjectOutput otherwise. Synchronous classes derive from
 * DataModelMethodProxy, and asynchronous ones derive from DataModelAsyncMethodProxy and await the
 * returned task before writing.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Wraps a synchronous function whose TResult has no constraint, so the result leaves through
    /// an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_0060<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        /// <summary>
        /// Each field's input kind has to match its parameter's constraint: ValueInput for the
        /// unmanaged T0 to T4, ObjectInput for T5 and T6. Changing a where clause means changing
        /// the matching field type too.
        /// </summary>
        public ValueInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        /// <summary>
        /// Readonly and created in the constructor with this node passed as its owner, so it exists
        /// before any Execute call writes to it.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_0060()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        /// <summary>
        /// Reads every argument first and only then calls the delegate, so the call gets one
        /// complete set of inputs. If the delegate throws, the exception leaves Execute before
        /// Result is written.
        /// </summary>
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            // Inputs are read in parameter order, each with its type's default as the second
            // argument: 0 for a numeric value input and null for a reference-typed object input.
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // The return value goes straight to Result with no conversion in between.
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Wraps a delegate that returns a plain Task, so the node has inputs but no output. Finishing
    /// the awaited task is its only result.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_0060<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        public ValueInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        /// <summary>
        /// All seven arguments are captured before the await, so the call uses the values read at
        /// that moment.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // Because the task is awaited here, a faulted task rethrows inside Execute rather than
            // being handed back unobserved.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }

    /// <summary>
    /// Async function with an unmanaged TResult, which is what allows Result to be a ValueOutput
    /// instead of an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_0060<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public readonly ValueOutput<TResult> Result;

        public AsyncValueFunctionProxy_0060()
        {
            Result = new ValueOutput<TResult>(this);
        }

        /// <summary>
        /// Result is written only after the awaited task completes successfully. A faulted or
        /// cancelled task ends Execute with its exception and skips the write.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // The await unwraps Task<TResult>, so val has the plain TResult type that ValueOutput
            // expects.
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Same flow as the value variant above, but TResult is unconstrained, so the awaited result
    /// goes out through an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_0060<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        public ValueInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_0060()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // The write runs after the await and uses the same context that was passed into
            // Execute.
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Action variant of the _0061 layout. T0 has no unmanaged constraint and is read through an
    /// ObjectInput, while T1 to T4 remain value inputs and T5 and T6 object inputs.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_0061<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        /// <summary>
        /// An ObjectInput because T0 is unconstrained in this class. Its default fallback is null
        /// when T0 is a reference type.
        /// </summary>
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        /// <summary>
        /// Nothing is written back because an Action returns no value. The node's only effect is
        /// whatever the delegate itself does.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }

    /// <summary>
    /// Synchronous function with an object first argument and an unmanaged TResult, written through
    /// a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_0061<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_0061()
        {
            // The output kind follows TResult's unmanaged constraint. Dropping that constraint
            // would require switching this to an ObjectOutput.
            Result = new ValueOutput<TResult>(this);
        }

        /// <summary>
        /// Evaluates all inputs in order Arg0 to Arg6, calls the delegate once, and writes its
        /// return value. No write happens if the call throws.
        /// </summary>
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
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Same inputs as the value variant above. Only the unconstrained TResult and the ObjectOutput
    /// differ.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_0061<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_0061()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // A null return from the delegate is passed to Result.Write unchanged, since nothing
            // here checks it.
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Awaits a Task-returning delegate using the _0061 input layout and exposes no output.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_0061<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        /// <summary>
        /// Arguments are evaluated synchronously before the first await. Only the delegate's task
        /// runs asynchronously.
        /// </summary>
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
    /// Async counterpart of the _0061 value function. TResult is unmanaged, so the awaited result
    /// goes to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_0061<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public readonly ValueOutput<TResult> Result;

        public AsyncValueFunctionProxy_0061()
        {
            Result = new ValueOutput<TResult>(this);
        }

        /// <summary>
        /// Reads inputs, awaits the delegate's Task&lt;TResult&gt;, then writes. A faulted task
        /// propagates out of Execute and skips the write.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Async _0061 function with an unconstrained TResult, delivered through an ObjectOutput once
    /// the task finishes.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_0061<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
        where T1 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ValueInput<T2> Arg2;

        public ValueInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ObjectInput<T5> Arg5;

        public ObjectInput<T6> Arg6;

        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_0061()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        /// <summary>
        /// The same sequence as every async function here: evaluate Arg0 to Arg6, await the
        /// delegate, and write the unwrapped result to Result only after a successful completion.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(val, context);
        }
    }
}
