using System;
using Elements.Data;

namespace FenrefenEngine.ProtoFlux
{
    /// <summary>
    /// Nodes implementing this interface can be hooked up to any of
    /// <see cref="InputEndpoint"/>/<see cref="GlobalEndpoint"/>
    /// </summary>
    /// <typeparam name="T">Type of the input</typeparam>
    public interface IInput<T> : IInput
    {
        /// <summary>
        /// The value. Can be either directly a value like 2 or a reference to
        /// <see cref="OutputEndpoint"/>/<see cref="GlobalEndpoint"/>
        /// </summary>
        T Value { get; set; }
    }
}
