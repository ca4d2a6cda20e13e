/*
 * Data-model enum with two values: Unknown, which is zero and so the default, and GLTF.
 */
using Elements.Core;
using Elements.Assets;
using Elements.Data;
using Renderite.Shared;

namespace FenrefenEngine
{
    [DataModelType]
    public enum PBR_TextureFormat
    {
        Unknown,
        GLTF
    }
}
