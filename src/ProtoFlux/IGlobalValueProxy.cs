/*
 * Changeable proxy for a global value: typed and boxed access, a TrySetValue that reports success,
 * clearing, setting up a proxy manager for a node group and runtime, and events for value changes
 * and removal.
 */
using System;

namespace FenrefenEngine.ProtoFlux
{
    public interface IGlobalValueProxy : IChangeable
    {
        Type ValueType { get; }

        object BoxedValue { get; }

        bool TrySetValue(object value);

        IWorldElement ValueElement { get; }

        void Clear();

        IGlobalProxyManager SetupProxyManager(ProtoFluxNodeGroup group, global::ProtoFlux.Core.NodeRuntime runtime);

        event Action<IGlobalValueProxy> OnValueChanged;

        event Action<IGlobalValueProxy> OnRemoved;
    }
}
