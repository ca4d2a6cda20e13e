using System;

namespace FenrefenEngine.ProtoFlux
{
    /// <summary>
    /// Callback for the <see cref="ProtoFluxTool"/>, called when a new node is added.
    /// Lets user modify which actual node is being used.
    /// </summary>
    /// <param name="name">Type name of the node</param>
    /// <param name="namespace">Namespace of the node</param>
    /// <returns></returns>
    public delegate ProtoFluxTypeMapping NodeMapper(string name, string @namespace);
}
