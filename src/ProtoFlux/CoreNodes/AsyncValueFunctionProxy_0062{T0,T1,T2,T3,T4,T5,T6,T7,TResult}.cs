/*
 * Wraps an eight-argument asynchronous function with an unmanaged result as a graph node. All
 * inputs are evaluated before the call, and after the await the value is written to a ValueOutput.
 * Compared with the 0061 value proxy, T0 becomes a value input and T1 an object input. T5 and T6
 * remain object inputs.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes {
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0062<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged {
		public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        /// <summary>
        /// Constrained to unmanaged TResult, so it is a ValueOutput; it is assigned only in the
        /// constructor.
        /// </summary>
        public readonly ValueOutput<TResult> Result;
        protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context) {
			T0 arg0 = Arg0.Evaluate(context, default(T0));
			T1 arg1 = Arg1.Evaluate(context, default(T1));
			T2 arg2 = Arg2.Evaluate(context, default(T2));
			T3 arg3 = Arg3.Evaluate(context, default(T3));
			T4 arg4 = Arg4.Evaluate(context, default(T4));
			T5 arg5 = Arg5.Evaluate(context, default(T5));
			T6 arg6 = Arg6.Evaluate(context, default(T6));
			T7 arg7 = Arg7.Evaluate(context, default(T7));
            // If the delegate's task faults, the exception propagates from this await and Result
            // keeps whatever it held before.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(value, context);
		}

        public AsyncValueFunctionProxy_0062() {
            Result = new ValueOutput<TResult>(this);
        }
    }
}
