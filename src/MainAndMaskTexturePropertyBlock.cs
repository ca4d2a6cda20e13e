/*
 * Supplies a material property block that sets two textures, _MainTex and _MaskTex, from the
 * component's two synced asset references. InitializeSyncMembers creates both references,
 * GetSyncMember exposes them after the four inherited members, and UpdateMaterialBlock passes each
 * one to the writer with a linear color profile.
 */
using FenrefenEngine.Undo;
using System;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Main and mask texture property block
/// </summary>
[Category("Assets/Material Property Blocks")]
public class MainAndMaskTexturePropertyBlock : MaterialPropertyBlockProvider
{
    public AssetRef<ITexture2D> Texture;
    public AssetRef<ITexture2D> MaskTexture;

    /// <inheritdoc />
    protected override void UpdateMaterialBlock(ref MaterialUpdateWriter writer)
    {
        // The main texture passes the asset manager's DarkCheckerTexture as the final argument,
        // while the mask on the next line passes null.
        writer.UpdateTexture(_MainTex, Texture, ColorProfile.Linear, ColorProfileRequirement.Default, Engine.AssetManager.DarkCheckerTexture);
        writer.UpdateTexture(_MaskTex, MaskTexture, ColorProfile.Linear, ColorProfileRequirement.Default, null);
    }

    /// <inheritdoc />
    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        Texture = new AssetRef<ITexture2D>();
        MaskTexture = new AssetRef<ITexture2D>();
    }

    /// <inheritdoc />
    public override ISyncMember GetSyncMember(int index)
    {
        // Indices 0 to 3 return inherited members, and 4 and 5 return this class's textures. Any
        // other index, such as 6 or -1, throws ArgumentOutOfRangeException.
        switch (index)
        {
            case 0: return persistent;
            case 1: return updateOrder;
            case 2: return EnabledField;
            case 3: return HighPriorityIntegration;
            case 4: return Texture;
            case 5: return MaskTexture;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");
    private static MaterialProperty _MaskTex = new MaterialProperty("_MaskTex");

    /// <summary>
    /// This field is static, so the flag behind PropertiesInitialized is shared by every instance
    /// of this class rather than kept per block.
    /// </summary>
    private static bool _propertyInitializationState = false;

    /// <inheritdoc />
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

    /// <summary>
    /// Creates a new instance of <see cref="MainAndMaskTexturePropertyBlock" />.
    /// </summary>
    public static MainAndMaskTexturePropertyBlock __New()
    {
        return new MainAndMaskTexturePropertyBlock();
    }
}
