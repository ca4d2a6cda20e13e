using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Function node with the second layout, where the result has no unmanaged constraint and is
	/// therefore delivered through an object output.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_00AC<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T0 : unmanaged where T1 : unmanaged where T4 : unmanaged where T6 : unmanaged
	{
		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ValueInput`1" /> containing the first argument for the referenced method when it is evaluated.
		/// </summary>
		public ValueInput<T0> Arg0;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ValueInput`1" /> containing the second argument for the referenced method when it is evaluated.
		/// </summary>
		public ValueInput<T1> Arg1;

		/// <summary>
		/// A <see cref="T:ProtoFlux.Core.ObjectInput`1" /> containing the third argument for the referenced method when it is evaluated.
		/// </summary>
		public ObjectInput<T2> Arg2;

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
		/// A <see cref="T:ProtoFlux.Core.ObjectOutput`1" /> containing the result returned by the referenced method once it has been invoked.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		/// <inheritdoc />
		protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			// All eight inputs are evaluated in argument order before the method runs, so upstream
			// side effects complete first.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// If the method throws, the output is not written and keeps its earlier value.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// A null result is written as returned, with no check here.
			Result.Write(val, context);
		}

		/// <summary>
		/// The readonly object output is created in the constructor, since a field initializer
		/// cannot pass this as its owner.
		/// </summary>
		public SyncObjectFunctionProxy_00AC()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
