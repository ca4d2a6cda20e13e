/*
 * Calls a seven-argument synchronous action handed to Execute, feeding it values read from the
 * node's inputs; it produces no output. Arguments 0, 2, 3 and 4 are unmanaged and read from value
 * inputs, while 1, 5 and 6 come from object inputs.
 */
using FenrefenEngine;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
    [NodeName("Method Proxy", false)]
    public class SyncMethodProxy_0062<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6>>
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

        protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            // Inputs are evaluated left to right, Arg0 first, and the action runs after all seven
            // are read; any exception it throws leaves this method.
            method(Arg0.Evaluate(context), Arg1.Evaluate(context), Arg2.Evaluate(context), Arg3.Evaluate(context), Arg4.Evaluate(context), Arg5.Evaluate(context), Arg6.Evaluate(context));
        }
    }
}
