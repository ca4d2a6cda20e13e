/*
 * Draws Payload as a QR code at the chosen error-correction level, using Color0 and Color1 as the
 * two module colors after converting them to the texture's color profile. PrepareAssetUpdateData
 * copies the synced values into fields, and UpdateAssetData then draws from those fields. The size
 * and mipmaps come from the generated bitmap rather than from settings, so GenerateSize and
 * GenerateMipmaps throw. If generation throws, a 4x4 error texture takes the bitmap's place.
 */
using System;
using Elements.Assets;
using Elements.Core;
using QRCoder;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Assets/Procedural Textures")]
public class StringQRCodeTexture : ProceduralTextureBase
{
    public readonly Sync<TextureFormat> Format;

    public readonly Sync<string> Payload;

    public readonly Sync<QRCodeGenerator.ECCLevel> ECCLevel;

    public readonly Sync<colorX> Color0;

    public readonly Sync<colorX> Color1;

    private string _payload;

    private QRCodeGenerator.ECCLevel _eccLevel;

    private color _color0;

    private color _color1;

    protected override int2 GenerateSize => throw new NotSupportedException();

    protected override bool GenerateMipmaps => throw new NotSupportedException();

    protected override TextureFormat GenerateFormat => Engine.RenderSystem.EnsureCompatibleFormat(Format.Value);

    protected override void OnAwake()
    {
        base.OnAwake();
        // Point filtering keeps each module's edges sharp instead of blending neighbouring dark
        // and light modules.
        FilterMode.Value = TextureFilterMode.Point;
        Format.Value = TextureFormat.RGBA32;
        Payload.Value = "";
        ECCLevel.Value = QRCodeGenerator.ECCLevel.M;
        Color0.Value = colorX.White;
        Color1.Value = colorX.Black;
    }

    protected override void PrepareAssetUpdateData()
    {
        _payload = Payload;
        _eccLevel = ECCLevel;
        _color0 = Color0.Value.ToProfile(Profile);
        _color1 = Color1.Value.ToProfile(Profile);
    }

    protected override void UpdateAssetData(Texture2D asset)
    {
        Bitmap2D bitmap2D = tex2D;
        try
        {
            // The bitmap is passed by ref, so the generator can hand back a different one, which
            // the check below detects.
            BitmapQRCodeGenerator.Generate(ref bitmap2D, _payload, _eccLevel, GenerateFormat, _color1, _color0, Allocator);
        }
        catch
        {
            bitmap2D = new Bitmap2D(4, 4, GenerateFormat, mipMaps: false, Profile, true, null, Allocator);
            TextureDecoder.FillErrorTexture(bitmap2D);
        }
        // A new bitmap, from the generator or the 4x4 fallback, takes over after the old buffer is
        // disposed, and the null checks let this run when there is no previous bitmap.
        if (bitmap2D != tex2D)
        {
            tex2D?.Buffer?.Dispose();
            SetBitmap(bitmap2D);
        }
    }

    protected override void ClearTextureData()
    {
    }

    protected override void GenerateErrorIndication()
    {
        if (tex2D != null)
        {
            TextureDecoder.FillErrorTexture(tex2D);
        }
    }
}
