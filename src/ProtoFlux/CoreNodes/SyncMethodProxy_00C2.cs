using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

/// <summary>
/// Synchronous eight-argument action. The 00C2 layout makes T0 and T2 to T5 unmanaged value slots
/// and T1, T6 and T7 object slots, unlike 00C1 where slot 0 holds an object.
/// </summary>
[NodeName("Method Proxy")]
public class SyncMethodProxy_00C2<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<Action<T0, T1, T2, T3, T4, T5, T6, T7>> where T0 : unmanaged where T2 : unmanaged where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged
{
	public ValueInput<T0> Arg0;

	public ObjectInput<T1> Arg1;

	public ValueInput<T2> Arg2;

	public ValueInput<T3> Arg3;

	public ValueInput<T4> Arg4;

	public ValueInput<T5> Arg5;

	public ObjectInput<T6> Arg6;

	public ObjectInput<T7> Arg7;

	protected override void Execute(Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
	{
		// Inputs are evaluated in slot order before the call; any missing input becomes
		// default(T).
		T0 t = ExecutionContextExtensions.Evaluate<T0>(Arg0, (ExecutionContext)(context), default(T0));
		T1 t2 = ExecutionContextExtensions.Evaluate<T1>(Arg1, (ExecutionContext)(context), default(T1));
		T2 t3 = ExecutionContextExtensions.Evaluate<T2>(Arg2, (ExecutionContext)(context), default(T2));
		T3 t4 = ExecutionContextExtensions.Evaluate<T3>(Arg3, (ExecutionContext)(context), default(T3));
		T4 t5 = ExecutionContextExtensions.Evaluate<T4>(Arg4, (ExecutionContext)(context), default(T4));
		T5 t6 = ExecutionContextExtensions.Evaluate<T5>(Arg5, (ExecutionContext)(context), default(T5));
		T6 t7 = ExecutionContextExtensions.Evaluate<T6>(Arg6, (ExecutionContext)(context), default(T6));
		T7 t8 = ExecutionContextExtensions.Evaluate<T7>(Arg7, (ExecutionContext)(context), default(T7));
		// Runs inline, so the node finishes only when the method returns; nothing is written
		// because an Action has no result.
		method(t, t2, t3, t4, t5, t6, t7, t8);
	}
}
