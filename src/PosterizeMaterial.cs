/*
 * Configures a posterize filter material. OnAwake seeds the synced settings, and UpdateKeywords
 * sets the blend-mode keywords. UpdateMaterial then pushes culling, blend state, depth test and
 * the level count through the writer to the shader named by ShaderURL. Property handles and the
 * initialization flag are static, so every instance of the class shares them.
 */
using Elements.Core;
using System;
namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/Filters" })]
public class PosterizeMaterial : SingleShaderUI_StencilMaterial
{
    [Range(0.0f, 50f, "0.00")]
    public readonly Sync<float> Levels;
    public readonly Sync<BlendMode> BlendMode;
    public readonly Sync<Sidedness> Sidedness;
    public readonly Sync<ZWrite> ZWrite;
    public readonly Sync<ZTest> ZTest;
    // All three blend-mode queues resolve to 3500, so the render queue stays the same when
    // BlendMode changes.
    protected override int? OverrideOpaqueRenderQueue => new int?(3500);
    protected override int? OverrideCutoutRenderQueue => new int?(3500);
    protected override int? OverrideTransparentRenderQueue => new int?(3500);
    protected override bool OpaqueAutoZWrite => false;
    protected override string? CutoutFlag => (string) null;

    protected override void OnAwake()
    {
        base.OnAwake();
        // The default of 10 levels sits inside the 0–50 range declared on the field.
        this.Levels.Value = 10f;
        this.BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
        this.Sidedness.Value = FenrefenEngine.Sidedness.Front;
        this.ZWrite.Value = FenrefenEngine.ZWrite.Auto;
        this.ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
    }

    protected override Uri ShaderURL => OfficialAssets.Shaders.Posterize;

    private static MaterialProperty _Cull = new MaterialProperty("_Cull");
    private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
    private static MaterialProperty _Levels = new MaterialProperty("_Levels");

    // Static, so one flag covers every PosterizeMaterial rather than each instance.
    private static bool _propertyInitializationState;
    public override bool PropertiesInitialized
    {
        get => _propertyInitializationState;
        protected set => _propertyInitializationState = value;
    }

    protected override void UpdateKeywords(ShaderKeywords keywords)
    {
        base.UpdateKeywords(keywords);
        this.SetBlendModeKeywords(keywords, this.BlendMode);
    }

    protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
    {
        base.UpdateMaterial(ref writer);
        // Culling is computed from both sidedness and blend mode, so a change to either one
        // rewrites _Cull.
        if (this.BlendMode.WasChanged || this.Sidedness.WasChanged)
        {
            this.Sidedness.WasChanged = false;
            writer.SetFloat(_Cull, (float) MaterialHelper.GetCulling(this.Sidedness.Value, this.BlendMode.Value));
        }
        this.UpdateBlendMode(ref writer, this.BlendMode, this.ZWrite, this.RenderQueue);
        writer.UpdateZTest(_ZTest, this.ZTest);
        writer.UpdateFloat(_Levels, Levels);
    }
}
