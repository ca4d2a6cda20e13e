/*
 * Disposable, equatable and comparable interface for a manager tied to one ProtoFlux global. It
 * exposes a dirty flag, an index, the global and its value, and updates the value from a runtime
 * and a context.
 */
using System;

namespace FenrefenEngine.ProtoFlux
{
    public interface IGlobalProxyManager : IEquatable<IGlobalProxyManager>, IComparable<IGlobalProxyManager>, IDisposable
    {
        bool IsDirty { get; }

        int Index { get; }

        global::ProtoFlux.Core.Global Global { get; }

        global::ProtoFlux.Runtimes.Execution.IGlobalValue GlobalValue { get; }

        void UpdateValue(global::ProtoFlux.Runtimes.Execution.ExecutionRuntime<FenrefenEngineContext> runtime, FenrefenEngineContext context);
    }
}
