/*
 * Exposes a delegate of eight parameters as a ProtoFlux node, in sync and async forms, with or
 * without a return value. The socket kind of each argument follows its type constraint: parameters
 * constrained to unmanaged are read through a ValueInput and the rest through an ObjectInput. In
 * the 00C6 set that means Arg0, Arg3, Arg4 and Arg5 are value inputs; in the 00C7 set only Arg3 to
 * Arg5 are. Execute is handed the delegate, evaluates all eight inputs in order against the given
 * context, calls the delegate, and in function proxies writes its return to Result in that same
 * context.
 */
using System;
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Wraps an Action, so there is no output socket and the node's only effect is whatever the
    /// called delegate does.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_00C6<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
    {
        /// <summary>
        /// T0, T3, T4 and T5 are constrained to unmanaged and so use ValueInput; T1, T2, T6 and T7
        /// have no constraint and use ObjectInput.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// Reads every argument first and then makes a single call, so the delegate never runs with
        /// some inputs still unread.
        /// </summary>
        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
        {
            // Inputs are evaluated strictly from Arg0 to Arg7, each against the same context that
            // was passed in.
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            T7 arg7 = Arg7.Evaluate(context);

            // An exception thrown by the delegate leaves Execute unchanged, since nothing here
            // catches it.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }
    /// <summary>
    /// Same eight inputs as the method proxy, plus a return value. TResult is constrained to
    /// unmanaged here so the result can go through a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_00C6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// Readonly, so it can only be assigned in the constructor, where it is bound to this node.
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
            // The call completes before anything is written; if the delegate throws, the Write
            // below is not reached.
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Written with the same context the inputs were evaluated in.
            Result.Write(value, context);
        }

        public SyncValueFunctionProxy_00C6()
        {
            // Passing this ties the output socket to this node instance.
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Counterpart of the value function proxy for a TResult with no unmanaged constraint, such as
    /// a class or a struct holding references, so the return goes through an ObjectOutput instead.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_00C6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// Readonly and set only in the constructor, like the value variant's Result.
        /// </summary>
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
            // If the delegate throws, the exception propagates and Result is not written.
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }

        public SyncObjectFunctionProxy_00C6()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Takes a delegate returning Task and derives from the async base. Execute awaits that task,
    /// so the task this node returns finishes only after the delegate's task does.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_00C6<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// All inputs are evaluated synchronously before the delegate starts, so nothing is read
        /// again after the await.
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
            // A faulted or cancelled task rethrows its exception here through await.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }
    /// <summary>
    /// Async form of the value function proxy: the delegate returns Task&lt;TResult&gt; with
    /// TResult unmanaged, and the awaited value goes to a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_00C6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        public readonly ValueOutput<TResult> Result;

        /// <summary>
        /// Input evaluation happens before the first await; only the delegate's own work is
        /// asynchronous.
        /// </summary>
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
            // Write runs only after the awaited task completes with a value; if the task faults,
            // this line throws and Result is not written.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }

        public AsyncValueFunctionProxy_00C6()
        {
            // The readonly output must be created here because the field cannot be assigned
            // anywhere else.
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Async form of the object function proxy: TResult has no constraint, and the awaited value
    /// goes to an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_00C6<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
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
            // Awaits the delegate's task to get the result; a faulted task rethrows here before
            // any write.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }

        public AsyncObjectFunctionProxy_00C6()
        {
            // Binds the object output socket to this node.
            Result = new ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Differs from the 00C6 method proxy only in Arg0. T0 has no unmanaged constraint here, so it
    /// is read through an ObjectInput.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_00C7<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
    {
        /// <summary>
        /// Only Arg3, Arg4 and Arg5 are value inputs in this set; the other five are object inputs.
        /// </summary>
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ObjectInput<T7> Arg7;
        /// <summary>
        /// Same order as the 00C6 Execute: evaluate Arg0 to Arg7, then make one call.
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

            // Any exception from the delegate propagates to the caller of Execute.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }
    /// <summary>
    /// 00C7 value function proxy: Arg0 is an object input, and TResult must be unmanaged so the
    /// return can go through a ValueOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_00C7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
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
            // The delegate runs only after all eight inputs are evaluated; if it throws, Result is
            // not written.
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }

        public SyncValueFunctionProxy_00C7()
        {
            // Creates the readonly value output with this node as its owner.
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// 00C7 object function proxy: Arg0 is an object input, and TResult has no constraint, so it
    /// uses an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_00C7<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ValueInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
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
            // The return value is captured before writing, so Result receives exactly what this
            // call produced.
            TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(value, context);
        }

        public SyncObjectFunctionProxy_00C7()
        {
            // Creates the readonly object output with this node as its owner.
            Result = new ObjectOutput<TResult>(this);
        }
    }
}
