using System;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine.ProtoFlux
{
    /// <summary>
    /// Nodes implementing this interface can be hooked up to any of
    /// <see cref="InputEndpoint"/>/<see cref="GlobalEndpoint"/>.
    /// </summary>
    public interface IInput : IProtoFluxNode
    {
        /// <summary>
        /// The backing node value sync as a boxed objected.
        /// </summary>
        object BoxedValue { get; set; }

        /// <summary>
        /// The input type without any GenericInput magic applied.
        /// </summary>
        public Type InputType();
    }
}
