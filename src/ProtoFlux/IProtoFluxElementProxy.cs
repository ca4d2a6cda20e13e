/*
 * Interface exposing a proxied element's owning node, its name, its content type and its display
 * color.
 */
using System;
using Elements.Core;

namespace FenrefenEngine.ProtoFlux
{
    public interface IProtoFluxElementProxy
    {
        ProtoFluxNode Node { get; }

        string ElementName { get; }

        Type ElementContentType { get; }

        colorX ElementColor { get; }
    }
}
