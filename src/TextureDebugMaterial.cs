/*
 * Provides a material that feeds one texture and a float channel selector into the shader named by
 * ShaderURL. It sets no shader keywords of its own. UpdateMaterial writes the texture and the
 * channel float, and GetSyncMember exposes the inherited _shader reference at index 4 ahead of the
 * two fields declared here.
 */
using FenrefenEngine.Undo;
using System;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// TextureDebug custom engine material component.
/// </summary>
[Category("Assets/Materials/Special")]
public class TextureDebugMaterial : SingleShaderMaterialProvider
{
    public AssetRef<ITexture2D> Texture;
    public Sync<float> TextureChannel;

    /// <summary>
    /// The base method is not called, so no keywords are updated from this material.
    /// </summary>
    protected override void UpdateKeywords(ShaderKeywords keywords)
    {
    }

    public override bool PropertiesInitialized
    {
        get
        {
            return _propertyInitializationState;
        }
        protected set
        {
            _propertyInitializationState = value;
        }
    }

    private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");
    private static MaterialProperty _TextureChannel = new MaterialProperty("_TextureChannel");

    protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
    {
        // Unlike the property blocks, this texture uses ColorProfileRequirement.NoChange and
        // passes null as the final argument rather than a checker texture.
        writer.UpdateTexture(_MainTex, Texture, ColorProfile.Linear, ColorProfileRequirement.NoChange, null);
        writer.UpdateFloat(_TextureChannel, TextureChannel);
    }

    protected override Uri ShaderURL => OfficialAssets.Shaders.TextureDebug;

    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        Texture = new AssetRef<ITexture2D>();
        TextureChannel = new Sync<float>();
    }

    /// <summary>
    /// Indices 5 and 6 follow this class's field order. Any index above 6 or below 0 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public override ISyncMember GetSyncMember(int index)
    {
        switch (index)
        {
            case 0: return persistent;
            case 1: return updateOrder;
            case 2: return EnabledField;
            case 3: return HighPriorityIntegration;
            case 4: return _shader;
            case 5: return Texture;
            case 6: return TextureChannel;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// This field is static, so one flag is shared by all TextureDebugMaterial instances through
    /// PropertiesInitialized.
    /// </summary>
    private static bool _propertyInitializationState = false;

    /// <summary>
    /// Creates a new instance of <see cref="TextureDebugMaterial" />.
    /// </summary>
    public static TextureDebugMaterial __New()
    {
        return new TextureDebugMaterial();
    }

    public TextureDebugMaterial()
    {
    }
}
