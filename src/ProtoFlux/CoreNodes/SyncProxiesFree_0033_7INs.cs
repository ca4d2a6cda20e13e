/*
 * Wraps a delegate that takes seven arguments as a graph node, in one synchronous form that
 * returns an object and three asynchronous forms: no result, an unmanaged result, or an object
 * result. In every Execute the base class supplies the delegate and the engine context. Arg0 to
 * Arg6 are then read in index order, the delegate is invoked once, and any return value is written
 * to Result. T2, T3 and T6 are constrained to unmanaged and read through ValueInput ports, while
 * T0, T1, T4 and T5 use ObjectInput ports.
 */
using System.Threading.Tasks;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    /// <summary>
    /// Synchronous function node whose TResult has no unmanaged constraint, so its return value
    /// goes out through an ObjectOutput.
    /// </summary>
    [NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0033<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
    {
        /// <summary>
        /// The port kind follows the generic constraint: unmanaged parameters get ValueInput, the
        /// others ObjectInput, so change both together.
        /// </summary>
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        public readonly ObjectOutput<TResult> Result;
        /// <summary>
        /// All seven inputs are evaluated before the delegate runs, each with default(T) passed as
        /// the fallback value, and the return value is then written to Result.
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
            // Write takes an ExecutionContext, so the engine context is cast. If Invoke throws,
            // this line is never reached and Result is not written.
            Result.Write(val, (ExecutionContext)context);
        }
        public SyncObjectFunctionProxy_0033()
        {
            // Result is readonly, so it can only be assigned here. The port is built with this
            // node as its argument.
            Result = new ObjectOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Asynchronous node for a delegate returning a plain Task, so it declares no output port.
    /// </summary>
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0033<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ObjectInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ValueInput<T6> Arg6;
        /// <summary>
        /// Inputs are read synchronously before the call, fixing the argument values. Execute's own
        /// task finishes only when the delegate's task does, and a faulted task rethrows at the
        /// await.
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
    /// Shares its display name with the object variant below. This one requires an unmanaged
    /// TResult so it can use a ValueOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0033<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
        where TResult : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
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
            // The await unwraps Task<TResult>, and Result is written only after the task completes
            // successfully.
            TResult result = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, (ExecutionContext)context);
        }
        public AsyncValueFunctionProxy_0033()
        {
            Result = new ValueOutput<TResult>(this);
        }
    }
    /// <summary>
    /// Same flow as the value variant, but with no constraint on TResult, so the result goes
    /// through an ObjectOutput.
    /// </summary>
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0033<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T6 : unmanaged
    {
        public ObjectInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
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
            // If the task faults or is cancelled, the exception propagates from this await and
            // Result is not written.
            TResult result = await method.Invoke(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, (ExecutionContext)context);
        }
        public AsyncObjectFunctionProxy_0033()
        {
            Result = new ObjectOutput<TResult>(this);
        }
    }
}
