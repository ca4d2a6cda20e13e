/*
 * Configures a refraction filter material whose shader is chosen at runtime. GetShader returns a
 * per-object or a global refraction shader depending on PerObject, and each is held in its own
 * AssetRef. UpdateMaterial writes culling, blend state, depth test, strength, depth bias, depth
 * fade divisor and the normal map with its scale and offset. UpdateKeywords ties the _NORMALMAP
 * keyword to the normal map. On load, data from type version 0 has its depth settings replaced by
 * fixed values.
 */
using Elements.Core;
using System;
namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/Filters" })]
public class RefractMaterial : UI_StencilMaterial
{
    [Range(0.0f, 1f, "0.##")]
    public readonly Sync<float> RefractionStrength;
    public readonly Sync<float> DepthBias;
    public readonly Sync<float> DepthFadeDivisor;
    [NormalMap]
    public readonly AssetRef<ITexture2D> NormalMap;
    public readonly Sync<float2> NormalTextureScale;
    public readonly Sync<float2> NormalTextureOffset;
    public readonly Sync<bool> PerObject;
    public readonly Sync<BlendMode> BlendMode;
    public readonly Sync<Sidedness> Sidedness;
    public readonly Sync<ZWrite> ZWrite;
    public readonly Sync<ZTest> ZTest;
    // Shader slot filled by GetShader; it is not saved, copied or drivable, so it never appears in
    // persisted or duplicated data.
    [NonDrivable]
    [NonPersistent]
    [DontCopy]
    protected readonly AssetRef<Shader> _global;
    [NonDrivable]
    [NonPersistent]
    [DontCopy]
    protected readonly AssetRef<Shader> _perObject;
    // Queue 2900 is used in every blend mode, a lower queue than the 3500 used by the posterize
    // and threshold filters.
    protected override int? OverrideOpaqueRenderQueue => new int?(2900);
    protected override int? OverrideCutoutRenderQueue => new int?(2900);
    protected override int? OverrideTransparentRenderQueue => new int?(2900);
    protected override string? CutoutFlag => (string) null;

    protected override void OnAwake()
    {
        base.OnAwake();
        this.RefractionStrength.Value = 0.05f;
        this.BlendMode.Value = FenrefenEngine.BlendMode.Opaque;
        this.Sidedness.Value = FenrefenEngine.Sidedness.Front;
        this.ZWrite.Value = FenrefenEngine.ZWrite.Auto;
        this.ZTest.Value = FenrefenEngine.ZTest.LessOrEqual;
        this.NormalTextureScale.Value = float2.One;
        this.DepthBias.Value = 0.0f;
        this.DepthFadeDivisor.Value = 0.1f;
    }

    // Example: PerObject true loads Refract_PerObject into _perObject, and false loads Refract
    // into _global. Toggling PerObject switches between the two slots rather than replacing one
    // shader.
    protected override Shader GetShader() => this.PerObject.Value ? this.EnsureSharedShader(this._perObject, OfficialAssets.Shaders.Refract_PerObject).Asset : this.EnsureSharedShader(this._global, OfficialAssets.Shaders.Refract).Asset;

    private static MaterialProperty _Cull = new MaterialProperty("_Cull");
    private static MaterialProperty _ZTest = new MaterialProperty("_ZTest");
    private static MaterialProperty _RefractionStrength = new MaterialProperty("_RefractionStrength");
    private static MaterialProperty _DepthBias = new MaterialProperty("_DepthBias");
    // The field is named DepthFadeDivisor, but the shader property it writes is _DepthDivisor.
    private static MaterialProperty _DepthFadeDivisor = new MaterialProperty("_DepthDivisor");
    private static MaterialProperty _NormalMap = new MaterialProperty("_NormalMap");
    private static MaterialProperty _NormalMap_ST = new MaterialProperty("_NormalMap_ST");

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
        keywords.UpdateKeyword<ITexture2D>("_NORMALMAP", this.NormalMap);
    }

    protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
    {
        base.UpdateMaterial(ref writer);
        if (this.BlendMode.WasChanged || this.Sidedness.WasChanged)
        {
            this.Sidedness.WasChanged = false;
            writer.SetFloat(_Cull, (float) MaterialHelper.GetCulling(this.Sidedness.Value, this.BlendMode.Value));
        }
        this.UpdateBlendMode(ref writer, this.BlendMode, this.ZWrite, this.RenderQueue);
        writer.UpdateZTest(_ZTest, this.ZTest);
        writer.UpdateFloat(_RefractionStrength, this.RefractionStrength);
        writer.UpdateFloat(_DepthBias, this.DepthBias);
        writer.UpdateFloat(_DepthFadeDivisor, this.DepthFadeDivisor);
        writer.UpdateNormalMap(_NormalMap, this.NormalMap);
        // Scale and offset are packed together into the single _NormalMap_ST property.
        writer.UpdateST(_NormalMap_ST, this.NormalTextureScale, this.NormalTextureOffset);
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        // The adjustment is deferred through control.OnLoaded. For old data it overwrites whatever
        // DepthFadeDivisor and DepthBias were loaded.
        control.OnLoaded(this, () =>
    {
      // Data saved at type version 1 or later is left as loaded. For version 0 the divisor becomes
      // 1E-06 and the bias 1, unlike the OnAwake defaults of 0.1 and 0.
      if (control.GetTypeVersion(this.GetType()) >= 1)
        return;
      this.DepthFadeDivisor.Value = 1E-06f;
      this.DepthBias.Value = 1f;
    });
    }
}
