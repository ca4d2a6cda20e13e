#pragma warning disable 1591

using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Wraps an Action, so there is no return value and no output. The unmanaged constraints on T0
    /// and T4 to T7 match the ValueInput fields, and the unconstrained T1 to T3 match the
    /// ObjectInput fields.
    /// </summary>
    [NodeName("Method Proxy")]
    public class SyncMethodProxy_000E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>>
        where T0 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
    {
        /// <summary>
        /// In every class here, each unmanaged parameter gets a ValueInput and each unconstrained
        /// one an ObjectInput. This field follows that rule for T0, so changing one side means
        /// changing the other.
        /// </summary>
        public ValueInput<T0> Arg0;

        /// <summary>
        /// T1 has no constraint, so it may be a reference type or a struct, and it is read through
        /// ObjectInput.
        /// </summary>
        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
        {
            // Inputs are read one at a time from Arg0 to Arg7, and all eight finish before the
            // call, so any side effects of evaluation happen in that order. Each read passes
            // default(T) as its second argument, which is zero-filled for the unmanaged parameters
            // and null when T1 to T3 are reference types.
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            // An exception thrown by the delegate is not caught here and leaves Execute.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Takes the same inputs as the method proxy, but TResult is unmanaged, so the return value
    /// leaves through a ValueOutput. The object variant below shares this NodeName and differs only
    /// in how the result is carried.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncValueFunctionProxy_000E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
        where T0 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
        where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        /// <summary>
        /// Readonly and created in the constructor with this node as its owner, so it exists before
        /// any Execute runs and can't be replaced afterwards.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public SyncValueFunctionProxy_000E()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            // The write happens only after method returns, using the same context that evaluated
            // the inputs. If method throws, no write is made.
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// TResult has no constraint here, so this variant covers results that are not unmanaged, such
    /// as reference types, through ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy")]
    public class SyncObjectFunctionProxy_000E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
        where T0 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
    {
        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        /// <summary>
        /// Bound to this node in the constructor, like the value output of the other function
        /// variant.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;

        public SyncObjectFunctionProxy_000E()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override void Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // val is passed on unchanged, so a null returned for a reference-type TResult is
            // written as null.
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Async counterpart of the method proxy. Execute awaits the delegate's Task, so the Task this
    /// node returns completes or faults only when the delegate's task does.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_000E<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
        where T0 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
    {
        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
        {
            // All eight inputs are read before the delegate is invoked, so their values are fixed
            // at the start of the run and are not read again after the await.
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            // Because Execute is async, an exception thrown by method before it even returns a
            // Task is also carried by the Task that Execute returns, rather than escaping
            // synchronously.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// Async function proxy for an unmanaged TResult. The awaited result goes to a ValueOutput once
    /// the delegate's task finishes.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_000E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
        where T0 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
        where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        /// <summary>
        /// Created once per node in the constructor and written only at the end of a successful
        /// Execute.
        /// </summary>
        public readonly ValueOutput<TResult> Result;

        public AsyncValueFunctionProxy_000E()
        {
            Result = new ValueOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            // Control resumes here only after the task completes successfully. A faulted or
            // cancelled task ends Execute at the await, so the write below never happens for it.
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // The context passed in at the start is carried across the await and used for the
            // write.
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Async function proxy whose TResult is unconstrained, with the result carried through
    /// ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_000E<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
        where T0 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
    {
        public ValueInput<T0> Arg0;

        public ObjectInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        /// <summary>
        /// Readonly, so each node instance keeps the one output created in its constructor.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_000E()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // A null result for a reference-type TResult is written as is, after the await
            // completes.
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// Uses the 000D layout: T0 is unconstrained and read through ObjectInput, T1 is unmanaged and
    /// read through ValueInput, T2 and T3 are objects, and T4 to T7 are values. Otherwise it
    /// behaves like AsyncMethodProxy_000E.
    /// </summary>
    [NodeName("Async Method Proxy")]
    public class AsyncMethodProxy_000D<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>>
        where T1 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
    {
        /// <summary>
        /// In this group the first slot is the object input and the second the value input, the
        /// reverse of the 000E classes.
        /// </summary>
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context)
        {
            // Inputs are still evaluated strictly from Arg0 to Arg7, whichever slots are value or
            // object inputs.
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        }
    }

    /// <summary>
    /// 000D-layout async function whose unmanaged TResult is written to a ValueOutput after the
    /// await.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncValueFunctionProxy_000D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
        where T1 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
        where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        public readonly ValueOutput<TResult> Result;

        public AsyncValueFunctionProxy_000D()
        {
            // Without this assignment Result would stay null, because the field is readonly and
            // set nowhere else.
            Result = new ValueOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Reached only when the awaited task succeeds, so Result reflects the latest
            // successful call.
            Result.Write(val, context);
        }
    }

    /// <summary>
    /// 000D-layout async function whose TResult is unconstrained, returned through ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy")]
    public class AsyncObjectFunctionProxy_000D<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>>
        where T1 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where T7 : unmanaged
    {
        public ObjectInput<T0> Arg0;

        public ValueInput<T1> Arg1;

        public ObjectInput<T2> Arg2;

        public ObjectInput<T3> Arg3;

        public ValueInput<T4> Arg4;

        public ValueInput<T5> Arg5;

        public ValueInput<T6> Arg6;

        public ValueInput<T7> Arg7;

        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_000D()
        {
            // Result gets this node as its owner, as in every other function variant in this file.
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            T7 arg7 = Arg7.Evaluate(context, default(T7));
            TResult val = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            // Written with the context captured before the await, after the delegate's task has
            // produced val.
            Result.Write(val, context);
        }
    }
}
