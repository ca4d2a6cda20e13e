using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class ProceduralTexture : ProceduralTextureBase
{
    public readonly Sync<int2> Size;

    public readonly Sync<bool> Mipmaps;

    public readonly Sync<TextureFormat> Format;

    protected override int2 GenerateSize => Size;

    protected override bool GenerateMipmaps => Mipmaps;

    /// <summary>
    /// An unsupported Format is swapped for a compatible one, so generated data may differ from the
    /// Format field.
    /// </summary>
    protected override TextureFormat GenerateFormat => Engine.RenderSystem.EnsureCompatibleFormat(Format);

    protected override void GenerateErrorIndication()
    {
        TextureDecoder.FillErrorTexture(tex2D);
    }
}
