/*
 * Calls a seven-argument asynchronous delegate handed to Execute, reading each argument from its
 * own input and awaiting the returned task, with no result output. Arguments 0, 2, 3 and 4 are
 * unmanaged and use value inputs; arguments 1, 5 and 6 use object inputs.
 */
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    [NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0062<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, Task>>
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

        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, Task> method, FenrefenEngineContext context)
        {
            // The seven inputs are evaluated against the same context, left to right from Arg0 to
            // Arg6, all before the delegate runs; an exception from the task surfaces through this
            // await.
            await method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context));
        }
    }
}
