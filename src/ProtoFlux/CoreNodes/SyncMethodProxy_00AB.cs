using ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	/// <summary>
	/// Node that invokes a bound eight-argument void method; the slot kinds follow the constraints,
	/// so T2, T4 and T6 are unmanaged and read through value inputs while the rest use object
	/// inputs.
	/// </summary>
	[NodeName("Method Proxy", false)]
	public class SyncMethodProxy_00AB<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T2 : unmanaged where T4 : unmanaged where T6 : unmanaged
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

		/// <inheritdoc />
		protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			// All eight inputs are evaluated in order, Arg0 through Arg7, before the call, so any
			// side effects of upstream nodes happen in that order and finish before the method
			// runs.
			T0 arg0 = Arg0.Evaluate(context);
			T1 arg1 = Arg1.Evaluate(context);
			T2 arg2 = Arg2.Evaluate(context);
			T3 arg3 = Arg3.Evaluate(context);
			T4 arg4 = Arg4.Evaluate(context);
			T5 arg5 = Arg5.Evaluate(context);
			T6 arg6 = Arg6.Evaluate(context);
			T7 arg7 = Arg7.Evaluate(context);
			// Invoked synchronously; an exception from the method propagates out of Execute, and
			// nothing is written since this node has no result output.
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
}
