using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Function node for a result type with no unmanaged constraint, so the returned value travels
	/// through an object output, which may carry null.
	/// </summary>
	[NodeName("Function Proxy", false)]
	public class SyncObjectFunctionProxy_00AB<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged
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
		/// A <see cref="T:ProtoFlux.Core.ObjectOutput`1" /> containing the result returned by the referenced method once it has been invoked.
		/// </summary>
		public readonly ObjectOutput<TResult> Result;

		/// <inheritdoc />
		protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			// Inputs are evaluated in argument order before the call; each one is read exactly
			// once per execution.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// An exception from the method leaves the output unwritten, so Result keeps its
			// earlier value.
			TResult val = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			// A null return is written as it is; no check is made here.
			Result.Write(val, context);
		}

		/// <summary>
		/// The readonly Result output is bound to this node in the constructor, since a field
		/// initializer cannot pass this.
		/// </summary>
		public SyncObjectFunctionProxy_00AB()
		{
			Result = new ObjectOutput<TResult>(this);
		}
	}
}
