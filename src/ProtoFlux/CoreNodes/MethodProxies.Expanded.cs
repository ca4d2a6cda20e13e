/*
 * Wraps seven-parameter delegates as ProtoFlux nodes. Each class's Execute receives a delegate
 * from its base class, evaluates seven typed inputs against the execution context, and calls the
 * delegate with them. Parameters constrained to unmanaged are read through ValueInput and the rest
 * through ObjectInput, in two layouts: the _000D classes take an object, a value, two objects and
 * three values, while the _000E classes take a value, three objects and three values. Method
 * variants keep no outcome, function variants write the return value to a Result output, and Async
 * variants await the delegate's Task first.
 */
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Synchronous proxy for an Action of seven parameters; nothing is written back, so the node's
    /// only effect is whatever the delegate itself does.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_000D<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// Inputs follow the delegate's parameter order; T1, T4, T5 and T6 are unmanaged and so use
        /// ValueInput, while T0, T2 and T3 carry no constraint and use ObjectInput.
        /// </summary>
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            // Each input is evaluated once, in index order, with default(T) passed as the second
            // argument, and all seven values are gathered before the delegate is called.
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // Nothing here catches exceptions, so anything the delegate throws propagates out of
            // Execute unchanged.
            method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Function proxy whose return type is constrained to unmanaged, which is why the result goes
    /// to a ValueOutput; the object variant below handles every other return type.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_000D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        /// <summary>
        /// Same input layout as the method proxy above: object, value, object, object, value,
        /// value, value.
        /// </summary>
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        /// <summary>
        /// Readonly and assigned only in the constructor, with this node passed to it, so the
        /// output exists for the node's whole lifetime.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_000D()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            // Inputs are read in index order before the call, exactly as in the method proxy.
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // The result is written only after the delegate returns; if the delegate throws, Write
            // is not reached.
            TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // Write receives the same cast context the inputs were evaluated in.
            Result.Write(result, (ExecutionContext)context);
        }
    }
    /// <summary>
    /// Same as the value function proxy except TResult has no constraint, so reference and other
    /// managed return types go through an ObjectOutput instead.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_000D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        /// <summary>
        /// Created once in the constructor; being readonly, it cannot be replaced after
        /// construction.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_000D()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // The returned value, including null for reference types, is passed to Write as is,
            // with no check between the call and the write.
            TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, (ExecutionContext)context);
        }
    }
    /// <summary>
    /// Async proxy for a delegate returning a plain Task; Execute's task completes only when the
    /// delegate's task does, and no output is written.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_000D<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
        {
            // All inputs are evaluated before the first await, so they are read before the
            // delegate starts and before control yields.
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // Awaiting means a faulted or cancelled task rethrows here, so the delegate's outcome
            // becomes Execute's outcome.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Async function proxy with an unmanaged TResult; the awaited value goes to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_000D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        /// <summary>
        /// Built in the constructor, like the synchronous variants.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public AsyncValueFunctionProxy_000D()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // The write waits for the task to finish, so it may happen later than the call, but
            // the inputs were already read before the await.
            TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // Reached only when the task completes successfully; a fault or cancellation skips the
            // write.
            Result.Write(val8, (ExecutionContext)context);
        }
    }
    /// <summary>
    /// Async counterpart of SyncObjectFunctionProxy_000D; TResult has no constraint, so the awaited
    /// value goes to an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_000D<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>> where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_000D()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // Same ordering as the value variant: inputs first, then the await, then the write
            // once the value arrives.
            TResult val8 = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(val8, (ExecutionContext)context);
        }
    }
    /// <summary>
    /// Action proxy with the second layout: the first parameter is the unmanaged one and T1 becomes
    /// an object input, giving value, object, object, object, value, value, value.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_000E<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// T0, T4, T5 and T6 are unmanaged and read as values; T1, T2 and T3 are read as objects.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            // Evaluation order and the default(T) argument match the _000D classes; only the input
            // kind of the first two parameters differs.
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Value function proxy for the second layout; TResult must be unmanaged so the result fits a
    /// ValueOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_000E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_000E()
        {
            // The constructor only creates the output, passing this node to it.
            Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // As in every function variant, the write follows the call, so a throwing delegate
            // leaves Write unreached.
            TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, (ExecutionContext)context);
        }
    }
    /// <summary>
    /// Object function proxy for the second layout, used when TResult is not constrained to
    /// unmanaged.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_000E<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, TResult>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_000E()
        {
            // Same single-assignment pattern as the other function proxies.
            Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // The delegate's return is passed straight to Write with no conversion.
            TResult result = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, (ExecutionContext)context);
        }
    }
    /// <summary>
    /// Async method proxy for the second layout; it awaits the delegate's Task and writes nothing.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_000E<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>> where T0 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// Parameter kinds match SyncMethodProxy_000E so both nodes expose the same input layout.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate<T0>((ExecutionContext)context, default(T0));
            T1 arg1 = Arg1.Evaluate<T1>((ExecutionContext)context, default(T1));
            T2 arg2 = Arg2.Evaluate<T2>((ExecutionContext)context, default(T2));
            T3 arg3 = Arg3.Evaluate<T3>((ExecutionContext)context, default(T3));
            T4 arg4 = Arg4.Evaluate<T4>((ExecutionContext)context, default(T4));
            T5 arg5 = Arg5.Evaluate<T5>((ExecutionContext)context, default(T5));
            T6 arg6 = Arg6.Evaluate<T6>((ExecutionContext)context, default(T6));
            // Execute finishes only after this await, and exceptions from the task surface here.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
}

#pragma warning restore 1591
