/*
 * Node that evaluates eight inputs, awaits an asynchronous delegate returning Task<TResult>, and
 * writes the awaited value to its Result output. T0 to T2 and TResult have no unmanaged
 * constraint, so they use ObjectInput and ObjectOutput. T3 to T7 use ValueInput.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable CS0660, CS0661

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeName("Async Function Proxy", false)]
public class AsyncObjectFunctionProxy_0007<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>>> where T3 : unmanaged where T4 : unmanaged where T5 : unmanaged where T6 : unmanaged where T7 : unmanaged
{
	public ObjectInput<T0> Arg0;
	
	public ObjectInput<T1> Arg1;
	
	public ObjectInput<T2> Arg2;
	
	public ValueInput<T3> Arg3;
	
	public ValueInput<T4> Arg4;
	
	public ValueInput<T5> Arg5;
	
	public ValueInput<T6> Arg6;
	
	public ValueInput<T7> Arg7;
	
	/// <summary>
	/// Readonly and assigned once, in the constructor, which passes this node to the output.
	/// </summary>
	public readonly ObjectOutput<TResult> Result;

	public AsyncObjectFunctionProxy_0007()
	{
		Result = new ObjectOutput<TResult>(this);
	}

	protected override async Task Execute(Func<T0, T1, T2, T3, T4, T5, T6, T7, Task<TResult>> method, FenrefenEngineContext context)
	{
		T0 arg0 = Arg0.Evaluate(context);
		T1 arg1 = Arg1.Evaluate(context);
		T2 arg2 = Arg2.Evaluate(context);
		T3 arg3 = Arg3.Evaluate(context);
		T4 arg4 = Arg4.Evaluate(context);
		T5 arg5 = Arg5.Evaluate(context);
		T6 arg6 = Arg6.Evaluate(context);
		T7 arg7 = Arg7.Evaluate(context);
		// Result.Write runs only after the task completes successfully. If the task faults, the
		// await throws and the write is skipped.
		TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		Result.Write(value, context);
	}
}
