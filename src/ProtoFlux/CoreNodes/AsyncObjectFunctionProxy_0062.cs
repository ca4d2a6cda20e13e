/*
 * Calls a seven-argument asynchronous function handed to Execute, awaits its task and publishes
 * the result on an object output. Arguments 0, 2, 3 and 4 are unmanaged value inputs; 1, 5 and 6
 * are object inputs. TResult has no constraint, which is why an object output holds it.
 */
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    [NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0062<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>>>
        where T0 : unmanaged
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
    {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        /// <summary>
        /// Readonly and created once in the constructor, tied to this node as its owner.
        /// </summary>
        public readonly ObjectOutput<TResult> Result;

        public AsyncObjectFunctionProxy_0062()
        {
            Result = new ObjectOutput<TResult>(this);
        }

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task<TResult>> method, FenrefenEngineContext context)
        {
            // Inputs are evaluated from Arg0 to Arg6 before the call; the await unwraps the
            // Task<TResult>.
            var result = await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context));
            // Written only after the task completes; if the function throws or its task faults,
            // this line is never reached and Result is not written for this run.
            Result.Write(result, context);
        }
    }
}
