/*
 * Wraps a delegate with eight parameters as a graph node. Each node has one input per parameter,
 * evaluates those inputs against the execution context and calls the delegate with them. Function
 * variants also write the return value to a Result output. Type parameters constrained to
 * unmanaged are read through ValueInput and written through ValueOutput, the others through
 * ObjectInput and ObjectOutput. Synchronous variants derive from DataModelMethodProxy;
 * asynchronous ones derive from DataModelAsyncMethodProxy and await the returned task before
 * writing any result. The _00BA and _00BB sets differ only in whether Arg0 is a value or an object
 * input.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Action proxy with value inputs at positions 0, 2 and 6 and object inputs elsewhere; it has
    /// no output, so its only effect is the call itself.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_00BA<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// Each slot's input kind follows its type constraint: T0 is unmanaged, so Arg0 is a
        /// ValueInput (for example T0 = int), while the unconstrained T1 needs an ObjectInput.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;

        /// <summary>
        /// Receives the delegate to call as a parameter and runs it with the current input values.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
        {
            // Inputs are read in order, Arg0 to Arg7, before the call; if any Evaluate throws, the
            // delegate is never invoked.
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);
            // Any exception from the delegate is not caught here and propagates out of Execute.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Same inputs as the method proxy, but TResult is also constrained to unmanaged, so the return
    /// value can go to a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_00BA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;

        /// <summary>
        /// Readonly, so it can only be assigned in the constructor below.
        /// </summary>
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
            // The result is written only after the delegate returns normally; if the delegate
            // throws, no Write happens for this run.
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Write receives the same context the inputs were evaluated in.
            Result.Write(val, context);
        }

        /// <summary>
        /// Creates the output with this node as its owner; because the field is readonly, this must
        /// happen in the constructor.
        /// </summary>
        public SyncValueFunctionProxy_00BA()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Object-result variant of the function proxy: TResult has no unmanaged constraint, so
    /// reference types such as string can be returned through an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_00BA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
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
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(val, context);
        }

        public SyncObjectFunctionProxy_00BA()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Async counterpart of the Action proxy: the wrapped method returns a Task, and Execute
    /// completes only when that task does.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_00BA<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;

        /// <summary>
        /// All eight inputs are read before the first await, so the values passed are the ones
        /// available when Execute starts.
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
            // Awaiting rethrows the exception of a faulted or cancelled task out of Execute.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Async function proxy for unmanaged results, with the same input layout as the other _00BA
    /// types.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_00BA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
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
            // Result is written only after the awaited task completes successfully, using the
            // context passed in at the start; if the task faults, nothing is written.
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(val, context);
        }

        public AsyncValueFunctionProxy_00BA()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Async function proxy for results without the unmanaged constraint, which are returned
    /// through an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_00BA<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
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
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(val, context);
        }

        public AsyncObjectFunctionProxy_00BA()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Start of the _00BB set: T0 is unconstrained here, so only positions 2 and 6 use value
    /// inputs.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_00BB<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T6 : unmanaged
    {
        /// <summary>
        /// Arg0 is an ObjectInput here, which lets the first parameter be a reference type such as
        /// string; every other slot matches the _00BA layout.
        /// </summary>
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public ObjectInput<T7> Arg7;

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
        {
            // Same evaluation order as the other proxies: Arg0 through Arg7, then the call.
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
    /// Value-returning function proxy of the _00BB set; TResult must be unmanaged.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_00BB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T6 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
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
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // As in the other synchronous function proxies, Write runs only once the delegate has
            // returned normally.
            Result.Write(val, context);
        }

        public SyncValueFunctionProxy_00BB()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Object-returning function proxy of the _00BB set; T0, T1, T3, T4, T5, T7 and TResult carry
    /// no constraint.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_00BB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ObjectInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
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
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(val, context);
        }

        /// <summary>
        /// Builds the ObjectOutput owned by this node; the field is readonly, so it must be set
        /// here.
        /// </summary>
        public SyncObjectFunctionProxy_00BB()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
}
