/*
 * Configures a threshold filter material. OnAwake seeds the threshold, transition and render-state
 * settings, and UpdateKeywords sets the blend-mode keywords. UpdateMaterial sends culling, blend
 * state, depth test, threshold and transition to the single shader from ShaderURL. Property
 * handles and the initialization flag are static and shared by every instance.
 */
using System;
namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/Filters" })]
public class ThresholdMaterial : SingleShaderUI_StencilMaterial
{
    // Both Threshold and Transition are declared in the 0–1 range with a two-decimal display
    // format.
    [Range(0.0f, 1f, "0.00")]
    public readonly Sync<float> Threshold;
    [Range(0.0f, 1f, "0.00")]
    public readonly Sync<float> Transition;
    public readonly Sync<BlendMode> BlendMode;
    public readonly Sync<Sidedness> Sidedness;
    public readonly Sync<ZWrite> ZWrite;
    public readonly Sync<ZTest> ZTest;
    // Every blend mode maps to queue 3500.
    protected override int? OverrideOpaqueRenderQueue => new int?(3500);
    protected override int? OverrideCutoutRenderQueue => new int?(3500);
    protected override int? OverrideTransparentRenderQueue => new int?(3500);
    protected override bool OpaqueAutoZWrite => false;
    protected override string? CutoutFlag => (string) null;

    protected override void OnAwake()
    {
        base.OnAwake();
        this.Threshold.Value = 0.5f;
        // Defaults: a threshold of 0.5, the middle of its 0–1 range, and a transition of 0.005.
        this.Transition.Value = 0.005f;
        this.BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
        this.Sidedness.Value = FenrefenEngine.Sidedness.Front;
        this.ZWrite.Value = FenrefenEngine.ZWrite.Auto;
    }

    protected override Uri ShaderURL => OfficialAssets.Shaders.Threshold;

    private static MaterialProperty _Cull = new MaterialProperty("_Cull");
    private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
    private static MaterialProperty _Threshold = new MaterialProperty("_Threshold");
    private static MaterialProperty _Transition = new MaterialProperty("_Transition");

    // One static flag serves all ThresholdMaterial instances, separate from the flags of the other
    // material classes.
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
        // Culling depends on both sidedness and blend mode, so a change to either rewrites _Cull.
        // Only the change flag on Sidedness is cleared here.
        if (this.BlendMode.WasChanged || this.Sidedness.WasChanged)
        {
            this.Sidedness.WasChanged = false;
            writer.SetFloat(_Cull, (float) MaterialHelper.GetCulling(this.Sidedness.Value, this.BlendMode.Value));
        }
        this.UpdateBlendMode(ref writer, this.BlendMode, this.ZWrite, this.RenderQueue);
        writer.UpdateZTest(_ZTest, (Sync<ZTest>) this.ZTest);
        writer.UpdateFloat(_Threshold, this.Threshold);
        writer.UpdateFloat(_Transition, this.Transition);
    }
}
