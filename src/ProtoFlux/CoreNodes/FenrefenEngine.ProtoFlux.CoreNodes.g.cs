using System;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using System.Threading.Tasks;
namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_00A8<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>>
		where T0 : unmanaged 
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_00A8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T0 : unmanaged 
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged 
		where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		public SyncValueFunctionProxy_00A8()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
		}
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, value, context);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_00A8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T0 : unmanaged 
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		public SyncObjectFunctionProxy_00A8()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
		}
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, value, context);
		}
	}
	[NodeName("Async Method Proxy")]
	public class AsyncMethodProxy_00A8<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task>>
		where T0 : unmanaged 
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	[NodeName("Async Function Proxy")]
	public class AsyncValueFunctionProxy_00A8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged 
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged 
		where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		public AsyncValueFunctionProxy_00A8()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
		}
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, value, context);
		}
	}
	[NodeName("Async Function Proxy")]
	public class AsyncObjectFunctionProxy_00A8<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelAsyncMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>>>
		where T0 : unmanaged 
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ValueInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		public AsyncObjectFunctionProxy_00A8()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
		}
		protected override async global::System.Threading.Tasks.Task Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, global::System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			TResult value = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, value, context);
		}
	}
	[NodeName("Method Proxy")]
	public class SyncMethodProxy_00A9<T0, T1, T2, T3, T4, T5, T6, T7> : DataModelMethodProxy<global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7>>
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		protected override void Execute(global::System.Action<T0, T1, T2, T3, T4, T5, T6, T7> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncValueFunctionProxy_00A9<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged 
		where TResult : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
		public SyncValueFunctionProxy_00A9()
		{
			Result = new global::ProtoFlux.Core.ValueOutput<TResult>((global::ProtoFlux.Core.Node)this);
		}
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, value, context);
		}
	}
	[NodeName("Function Proxy")]
	public class SyncObjectFunctionProxy_00A9<T0, T1, T2, T3, T4, T5, T6, T7, TResult> : DataModelMethodProxy<global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult>>
		where T1 : unmanaged 
		where T2 : unmanaged 
		where T4 : unmanaged 
		where T6 : unmanaged
	{
		public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
		public global::ProtoFlux.Core.ValueInput<T1> Arg1;
		public global::ProtoFlux.Core.ValueInput<T2> Arg2;
		public global::ProtoFlux.Core.ObjectInput<T3> Arg3;
		public global::ProtoFlux.Core.ValueInput<T4> Arg4;
		public global::ProtoFlux.Core.ObjectInput<T5> Arg5;
		public global::ProtoFlux.Core.ValueInput<T6> Arg6;
		public global::ProtoFlux.Core.ObjectInput<T7> Arg7;
		public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
		public SyncObjectFunctionProxy_00A9()
		{
			Result = new global::ProtoFlux.Core.ObjectOutput<TResult>((global::ProtoFlux.Core.Node)this);
		}
		protected override void Execute(global::System.Func<T0, T1, T2, T3, T4, T5, T6, T7, TResult> method, FenrefenEngineContext context)
		{
			T0 arg0 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T0>(Arg0, context);
			T1 arg1 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T1>(Arg1, context);
			T2 arg2 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T2>(Arg2, context);
			T3 arg3 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T3>(Arg3, context);
			T4 arg4 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T4>(Arg4, context);
			T5 arg5 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T5>(Arg5, context);
			T6 arg6 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T6>(Arg6, context);
			T7 arg7 = global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Evaluate<T7>(Arg7, context);
			TResult value = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			global::ProtoFlux.Runtimes.Execution.ExecutionContextExtensions.Write<TResult>(Result, value, context);
		}
	}
}
