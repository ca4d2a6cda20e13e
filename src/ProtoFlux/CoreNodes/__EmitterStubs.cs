/*
 * Graph nodes that forward a call to a delegate. Each class declares seven argument inputs, reads
 * them in order from the execution context, and invokes the delegate it is handed with those
 * values. Function variants also write the return value to a Result output. The synchronous
 * classes override Execute from DataModelMethodProxy with Action or Func delegates, while the
 * asynchronous ones derive from DataModelAsyncMethodProxy and await a Task or Task<TResult>. Input
 * and output kinds follow the generic constraints: unmanaged type parameters use ValueInput or
 * ValueOutput, unconstrained ones use ObjectInput or ObjectOutput, and the _0003 family takes T0
 * and T1 as object inputs while the _0004 family takes only T2.
 */
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes
{

    /// <summary>
    /// Runs an Action of seven arguments and produces no output. T0 and T1 carry no unmanaged
    /// constraint, so they arrive through ObjectInput, while T2 to T6 arrive through ValueInput.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Method Proxy", false)]
    public class SyncMethodProxy_0003<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
    {
        /// <summary>
        /// Argument slots follow delegate parameter order: Arg0 feeds the first parameter and Arg6
        /// the last. Reordering these fields or the Evaluate calls below changes which value
        /// reaches which parameter.
        /// </summary>
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        /// <summary>
        /// From this slot on, the parameters are constrained to unmanaged, which is why they use
        /// ValueInput rather than ObjectInput.
        /// </summary>
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        /// <summary>
        /// Every input is evaluated against the same context before the delegate runs, so the call
        /// sees all seven values as they read at that moment, taken in order from Arg0 to Arg6.
        /// </summary>
        protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            // No value comes out of this node. An exception thrown by the delegate leaves Execute
            // unchanged.
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }

    /// <summary>
    /// Same input layout as SyncMethodProxy_0003, but it wraps a Func whose TResult is also
    /// unmanaged, so the return value leaves through a ValueOutput. It shares the "Function Proxy"
    /// name with SyncObjectFunctionProxy_0003, which differs only in the output kind.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0003<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where TResult : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        /// <summary>
        /// Readonly and created in the constructor with this node as owner, so it cannot be
        /// replaced after construction.
        /// </summary>
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
        protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            // The write follows the call. If the delegate throws, no value is written for this
            // execution. For example, a delegate summing Arg2 to Arg6 evaluated as 1, 2, 3, 4 and
            // 5 would have 15 written here.
            TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, context);
        }
        /// <summary>
        /// Builds the Result output with this instance as its owner. The Arg fields get no
        /// initialization here.
        /// </summary>
        public SyncValueFunctionProxy_0003()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Object-result twin of SyncValueFunctionProxy_0003. TResult has no constraint, so it can be
    /// any type, and the return value goes out through an ObjectOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0003<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        /// <summary>
        /// ObjectOutput rather than ValueOutput because TResult is unconstrained here. As in the
        /// value variant, it is readonly and set only in the constructor.
        /// </summary>
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
        protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            // The result is read only after all seven inputs were evaluated and the delegate
            // returned. It is written with the same context the inputs came from.
            TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, context);
        }
        public SyncObjectFunctionProxy_0003()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Async counterpart of SyncMethodProxy_0003. The delegate returns a Task and Execute awaits
    /// it, so the node's own Task completes only once the delegate's work does.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0003<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        /// <summary>
        /// All seven Evaluate calls come before the first await, so they run synchronously on the
        /// caller's path before the delegate starts.
        /// </summary>
        protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            // If the returned Task faults or is cancelled, the await rethrows and Execute's Task
            // ends in that same state.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }

    /// <summary>
    /// Async function with an unmanaged TResult. It awaits a Task&lt;TResult&gt; and writes the
    /// awaited value through a ValueOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
    public class AsyncValueFunctionProxy_0003<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where TResult : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
        /// <summary>
        /// Inputs are read before any suspension. Only the Result write happens after the awaited
        /// task resumes this method.
        /// </summary>
        protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // Reached only when the awaited task completed successfully. A faulted or cancelled
            // task skips this write.
            Result.Write(result, context);
        }
        /// <summary>
        /// Creates the value output owned by this node. Because the field is readonly, this is the
        /// only place it can be assigned.
        /// </summary>
        public AsyncValueFunctionProxy_0003()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Async function whose TResult is unconstrained, so the awaited value goes out through an
    /// ObjectOutput instead of a ValueOutput.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Async Function Proxy", false)]
    public class AsyncObjectFunctionProxy_0003<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>>>
        where T2 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ObjectInput<T0> Arg0;
        public global::ProtoFlux.Core.ObjectInput<T1> Arg1;
        public global::ProtoFlux.Core.ValueInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
        /// <summary>
        /// Same sequence as the value variant: evaluate Arg0 to Arg6 synchronously, await the
        /// delegate, then write the result.
        /// </summary>
        protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task<TResult>> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            TResult result = await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // The same context passed into Execute is used for the write after the await, so the
            // output lands in the context the inputs were read from.
            Result.Write(result, context);
        }
        public AsyncObjectFunctionProxy_0003()
        {
            // Binds the object output to this node. Without it, Result would stay null and the
            // write in Execute would fail.
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Method proxy with the _0004 layout. T0, T1 and T3 to T6 are unmanaged and read through
    /// ValueInput, leaving only T2 unconstrained and read through ObjectInput.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Method Proxy", false)]
    public class SyncMethodProxy_0004<T0, T1, T2, T3, T4, T5, T6> : DataModelMethodProxy<System.Action<T0, T1, T2, T3, T4, T5, T6>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        /// <summary>
        /// The one ObjectInput in this layout, because T2 is the only parameter without the
        /// unmanaged constraint.
        /// </summary>
        public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        /// <summary>
        /// Evaluates the seven inputs in declaration order against one context, then calls the
        /// Action. Nothing is written back.
        /// </summary>
        protected override void Execute(System.Action<T0, T1, T2, T3, T4, T5, T6> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }

    /// <summary>
    /// Func variant of the _0004 layout. It adds an unmanaged TResult, written through a
    /// ValueOutput once the delegate returns.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Function Proxy", false)]
    public class SyncValueFunctionProxy_0004<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
        where TResult : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public readonly global::ProtoFlux.Core.ValueOutput<TResult> Result;
        protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            // Runs only after the delegate returned normally, so a throwing delegate leaves
            // nothing written for this call.
            Result.Write(result, context);
        }
        public SyncValueFunctionProxy_0004()
        {
            Result = new global::ProtoFlux.Core.ValueOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Func variant of the _0004 layout with an unconstrained TResult. The result is written
    /// through an ObjectOutput, while the inputs match SyncValueFunctionProxy_0004.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Function Proxy", false)]
    public class SyncObjectFunctionProxy_0004<T0, T1, T2, T3, T4, T5, T6, TResult> : DataModelMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, TResult>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        public readonly global::ProtoFlux.Core.ObjectOutput<TResult> Result;
        protected override void Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, TResult> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            TResult result = method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
            Result.Write(result, context);
        }
        /// <summary>
        /// Creates the object output with this node as owner. The readonly field can be assigned
        /// only here.
        /// </summary>
        public SyncObjectFunctionProxy_0004()
        {
            Result = new global::ProtoFlux.Core.ObjectOutput<TResult>(this);
        }
    }

    /// <summary>
    /// Async Action variant of the _0004 layout. It awaits the delegate's Task and writes no
    /// output.
    /// </summary>
    [global::ProtoFlux.Core.NodeName("Async Method Proxy", false)]
    public class AsyncMethodProxy_0004<T0, T1, T2, T3, T4, T5, T6> : DataModelAsyncMethodProxy<System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task>>
        where T0 : unmanaged
        where T1 : unmanaged
        where T3 : unmanaged
        where T4 : unmanaged
        where T5 : unmanaged
        where T6 : unmanaged
    {
        public global::ProtoFlux.Core.ValueInput<T0> Arg0;
        public global::ProtoFlux.Core.ValueInput<T1> Arg1;
        public global::ProtoFlux.Core.ObjectInput<T2> Arg2;
        public global::ProtoFlux.Core.ValueInput<T3> Arg3;
        public global::ProtoFlux.Core.ValueInput<T4> Arg4;
        public global::ProtoFlux.Core.ValueInput<T5> Arg5;
        public global::ProtoFlux.Core.ValueInput<T6> Arg6;
        /// <summary>
        /// The inputs are evaluated before the delegate is invoked, so every argument is fixed
        /// before any asynchronous work starts.
        /// </summary>
        protected override async System.Threading.Tasks.Task Execute(System.Func<T0, T1, T2, T3, T4, T5, T6, System.Threading.Tasks.Task> method, FenrefenEngineContext context)
        {
            T0 arg0 = Arg0.Evaluate(context);
            T1 arg1 = Arg1.Evaluate(context);
            T2 arg2 = Arg2.Evaluate(context);
            T3 arg3 = Arg3.Evaluate(context);
            T4 arg4 = Arg4.Evaluate(context);
            T5 arg5 = Arg5.Evaluate(context);
            T6 arg6 = Arg6.Evaluate(context);
            // Awaiting propagates a faulted or cancelled Task to this node's own Task. Success
            // completes it with no value.
            await method(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
        }
    }
}
