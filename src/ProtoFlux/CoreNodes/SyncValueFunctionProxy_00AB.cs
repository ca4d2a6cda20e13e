using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Function node whose result type is constrained to unmanaged, which is why the result goes
	/// through a value output rather than an object output.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncValueFunctionProxy_00AB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged where TResult : unmanaged
	{
		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ObjectInput`1" /> containing the first argument for the referenced method when it is evaluated.
		/// </summary>
		public ObjectInput<T0> Arg0;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ObjectInput`1" /> containing the second argument for the referenced method when it is evaluated.
		/// </summary>
		public ObjectInput<T1> Arg1;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ValueInput`1" /> containing the third argument for the referenced method when it is evaluated.
		/// </summary>
		public ValueInput<T2> Arg2;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ObjectInput`1" /> containing the fourth argument for the referenced method when it is evaluated.
		/// </summary>
		public ObjectInput<T3> Arg3;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ValueInput`1" /> containing the fifth argument for the referenced method when it is evaluated.
		/// </summary>
		public ValueInput<T4> Arg4;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ObjectInput`1" /> containing the sixth argument for the referenced method when it is evaluated.
		/// </summary>
		public ObjectInput<T5> Arg5;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ValueInput`1" /> containing the seventh argument for the referenced method when it is evaluated.
		/// </summary>
		public ValueInput<T6> Arg6;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ObjectInput`1" /> containing the eighth argument for the referenced method when it is evaluated.
		/// </summary>
		public ObjectInput<T7> Arg7;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ValueOutput`1" /> containing the result returned by the referenced method once it has been invoked.
		/// </summary>
		public readonly ValueOutput<TResult> Result;

		/// <inheritdoc />
		protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			// Inputs are read in argument order, Arg0 first, and all are read before the method is
			// invoked, so upstream side effects complete first.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// If the method throws, the write below is skipped and Result keeps whatever it held
			// before.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// The result is written into the given context only after the call returns, so readers
			// in the same context see it after execution.
			Result.Write(val, context);
		}

		/// <summary>
		/// Result is readonly and must be created here with this node as owner, because a field
		/// initializer cannot reference this.
		/// </summary>
		public SyncValueFunctionProxy_00AB()
		{
			Result = new ValueOutput<TResult>(this);
		}
	}
}
