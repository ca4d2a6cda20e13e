/*
 * Wraps an eight-argument asynchronous function whose result type is unmanaged, so the value is
 * published through a ValueOutput instead of an ObjectOutput. Execute evaluates Arg0 to Arg7 in
 * order, awaits the delegate and writes the awaited value to Result. T0, T5 and T6 are object
 * inputs, and T1 to T4 and T7 are value inputs.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes {
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_0061<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T1 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged where TResult : unmanaged {
		public ObjectInput<T0> Arg0;
		public ValueInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ValueInput<T7> Arg7;
        /// <summary>
        /// ValueOutput fits here because the class constraint makes TResult unmanaged.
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
            // The write happens only once the task completes successfully; a faulted task skips
            // it.
            TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			Result.Write(value, context);
		}

        public AsyncValueFunctionProxy_0061() {
            // The readonly field must be set here, and the node passes itself as the output owner.
            Result = new ValueOutput<TResult>(this);
        }
    }
}
