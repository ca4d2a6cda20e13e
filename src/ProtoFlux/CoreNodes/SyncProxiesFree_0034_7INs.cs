/*
 * Provides the seven-argument proxy nodes where T0, T1, T3 and T6 are unmanaged and read through
 * ValueInput ports, and T2, T4 and T5 come through ObjectInput ports. Six node types cover a
 * synchronous action, synchronous functions with a value or an object result, an asynchronous
 * method, and asynchronous functions with a value or an object result. In every Execute the base
 * class supplies the delegate and context, the inputs are evaluated from Arg0 to Arg6, the
 * delegate is invoked once, and any return value is written to Result afterwards. Each function
 * variant creates its readonly Result in its constructor.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Synchronous node for a delegate with no return value, so it declares no Result output.
    /// </summary>
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_0034<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
    {
        /// <summary>
        /// Port kinds mirror the generic constraints: unmanaged T0, T1, T3 and T6 get value ports
        /// and the rest get object ports. A change to a constraint needs the matching change to the
        /// port type here.
        /// </summary>
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        /// <summary>
        /// Each argument is evaluated with default(T) passed as the fallback, and then the action
        /// is invoked. Nothing is written back to the context.
        /// </summary>
        protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Used instead of the object variant below when TResult is unmanaged, which lets the result go
    /// out through a ValueOutput. Both variants carry the same display name.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0034<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
        where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ValueOutput<TResult> Result;
        /// <summary>
        /// Every input is evaluated before the call. The arguments are therefore fixed before the
        /// delegate runs, and anything the delegate changes does not alter the values it was given.
        /// </summary>
        protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult val = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // Write takes an ExecutionContext, so the engine context is cast. An exception from
            // Invoke skips this write.
            Result.Write(val, (ExecutionContext)context);
        }
        public SyncValueFunctionProxy_0034()
        {
            // Result is readonly and must be assigned here. The port is constructed with this node
            // as its argument.
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Same flow as the value variant, but TResult has no constraint and the result goes through an
    /// ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0034<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ObjectOutput<TResult> Result;
        protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult val = method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // The value returned by the delegate is written unchanged, including null for
            // reference types.
            Result.Write(val, (ExecutionContext)context);
        }
        public SyncObjectFunctionProxy_0034()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Asynchronous node whose delegate returns a plain Task, so there is no result to write.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0034<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        /// <summary>
        /// Execute's task completes only after the delegate's task does. A fault or cancellation in
        /// that task surfaces from the await.
        /// </summary>
        protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
    /// <summary>
    /// Asynchronous counterpart of the value function node. TResult must be unmanaged so it can use
    /// a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0034<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
        where TResult : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ValueOutput<TResult> Result;
        protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            // The await yields the unwrapped TResult, and the write happens only after the task
            // finishes successfully.
            TResult result = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, (ExecutionContext)context);
        }
        public AsyncValueFunctionProxy_0034()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Asynchronous function node for any TResult, writing the awaited value through an
    /// ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0034<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ValueInput<T1> Arg1;
        public ObjectInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ObjectOutput<TResult> Result;
        protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context, default(T0));
            T1 arg1 = Arg1.Evaluate(context, default(T1));
            T2 arg2 = Arg2.Evaluate(context, default(T2));
            T3 arg3 = Arg3.Evaluate(context, default(T3));
            T4 arg4 = Arg4.Evaluate(context, default(T4));
            T5 arg5 = Arg5.Evaluate(context, default(T5));
            T6 arg6 = Arg6.Evaluate(context, default(T6));
            TResult result = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // Result is written with the context received by Execute, only once the awaited task
            // has produced its value.
            Result.Write(result, (ExecutionContext)context);
        }
        public AsyncObjectFunctionProxy_0034()
        {
            // Result is readonly, so it is created here, as in every function variant in this
            // file.
            Result = new ObjectOutput<TResult>(this);
        }
    }
}
