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

    /// <summary>
    /// A texture is generated 128 pixels square in RGBA32 unless its subclass or user asks otherwise.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();
        Size.Value = new int2(128, 128);
        Format.Value = TextureFormat.RGBA32;
    }

    protected override void GenerateErrorIndication()
    {
        TextureDecoder.FillErrorTexture(tex2D);
    }
}
