/*
 * Adapts delegates of eight arguments into graph nodes: each class reads eight input ports, calls
 * the delegate handed to its Execute override, and, for the function forms, writes the return
 * value to a Result output. Two argument layouts are covered. In the 008B classes positions 2, 4,
 * 5 and 6 are unmanaged and read through ValueInput while the rest use ObjectInput; in the 008C
 * classes positions 0, 1, 4, 5 and 6 are the unmanaged ones. Each layout has method, value-result
 * and object-result forms, differing by whether the delegate returns nothing, an unmanaged TResult
 * or any TResult, and 008C also has synchronous forms over Action and Func. Every Execute
 * evaluates the inputs in order Arg0 to Arg7 against one context before the call, and writes
 * Result only after the call returns.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Wraps a delegate that returns a plain Task; the node has no output, so the only outcome it
    /// exposes is the completion of the awaited task.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_008B<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// Port kind follows the generic constraints: T2, T4, T5 and T6 are unmanaged and read
        /// through ValueInput, while T0, T1, T3 and T7 may be reference types and use ObjectInput.
        /// </summary>
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// All eight inputs are evaluated synchronously before the delegate is invoked, so they
        /// reflect the context as Execute starts, not as it stands after any await; if the returned
        /// task faults, the exception surfaces from this await.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }
    /// <summary>
    /// Same argument layout as AsyncMethodProxy_008B, but the delegate yields Task&lt;TResult&gt;
    /// with TResult constrained to unmanaged, so the result goes to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_008B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// Readonly, so it can only be assigned in the constructor below, which passes this node to
        /// the output.
        /// </summary>
        public readonly ValueOutput<TResult> Result;
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            // Result is written only once the task completes; a faulted or canceled task throws
            // here and Result.Write is skipped.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }
        public AsyncValueFunctionProxy_008B()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Identical to AsyncValueFunctionProxy_008B except that TResult has no unmanaged constraint,
    /// which is why the result is published through ObjectOutput instead.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_008B<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T2 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        public readonly ObjectOutput<TResult> Result;
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            // For example, with a delegate whose task completes with a string, value holds that
            // string and is written to Result using the same context the inputs were read from.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }
        public AsyncObjectFunctionProxy_008B()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Synchronous 008C layout over an Action: Arg0, Arg1, Arg4, Arg5 and Arg6 are unmanaged
    /// ValueInput ports, and Arg2, Arg3 and Arg7 are ObjectInput ports.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_008C<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// Evaluates the inputs, then calls the delegate on the same thread; nothing is returned or
        /// written, so any effect lies in what the delegate itself does.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }
    /// <summary>
    /// Synchronous counterpart of AsyncValueFunctionProxy_008C: the delegate returns TResult
    /// directly, and because TResult is unmanaged it is written to a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_008C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        public readonly ValueOutput<TResult> Result;
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            // If the delegate throws, the exception propagates out of Execute before Result.Write
            // runs.
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }
        /// <summary>
        /// Result is readonly, so this is the only place it can be created; the node passes itself
        /// to the output's constructor.
        /// </summary>
        public SyncValueFunctionProxy_008C()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Same as SyncValueFunctionProxy_008C but without the unmanaged constraint on TResult, hence
    /// ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_008C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        public readonly ObjectOutput<TResult> Result;
        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            // The locals are passed by position, so arg0 feeds the delegate's first parameter and
            // arg7 its last; swapping two locals in this call would silently swap the arguments
            // whenever their types match.
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }
        public SyncObjectFunctionProxy_008C()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Async form of SyncMethodProxy_008C with the same port layout; Execute awaits a plain Task
    /// and writes nothing.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_008C<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// The node's own task completes only when the wrapped method's task does, since Execute
        /// ends right after this await.
        /// </summary>
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }
    /// <summary>
    /// Pairs the 008C layout with an unmanaged TResult, delivered through Task&lt;TResult&gt; and
    /// written to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_008C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        public readonly ValueOutput<TResult> Result;
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            // All inputs are already held in locals before this await, so the arguments stay fixed
            // while the task is pending.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }
        public AsyncValueFunctionProxy_008C()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Object-result form of the async 008C proxy: TResult is unconstrained, so the result goes to
    /// ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_008C<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        public readonly ObjectOutput<TResult> Result;
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Runs only after the await resumes and uses the same context that was passed to
            // Execute.
            Result.Write(value, context);
        }
        /// <summary>
        /// Creates the readonly Result port and passes this node to it, as the other function
        /// proxies do in their constructors.
        /// </summary>
        public AsyncObjectFunctionProxy_008C()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
}
