/*
 * Wraps an eight-argument asynchronous delegate as a graph node that evaluates its inputs and
 * awaits the call. The input layout differs from the 0061 variant in the first two slots. Here T0
 * is unmanaged and read through ValueInput, while T1, T5 and T6 are unconstrained and read through
 * ObjectInput.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes {
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_0062<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T7 : unmanaged {
        public ValueInput<T0> Arg0;
        public ObjectInput<T1> Arg1;
        public ValueInput<T2> Arg2;
        public ValueInput<T3> Arg3;
        public ValueInput<T4> Arg4;
        public ObjectInput<T5> Arg5;
        public ObjectInput<T6> Arg6;
        public ValueInput<T7> Arg7;
		/// <summary>
		/// Each read passes default for its type, such as 0 for an int slot or null for a reference
		/// slot. The delegate runs only after all eight reads finish.
		/// </summary>
		protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task> method, FenrefenEngineContext context) {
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

		public AsyncMethodProxy_0062() {
		}
	}
}
