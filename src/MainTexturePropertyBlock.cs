/*
 * Supplies a material property block that sets only _MainTex from a single synced texture
 * reference. It uses a linear color profile and passes the asset manager's DarkCheckerTexture as
 * the final argument.
 */
using FenrefenEngine.Undo;
using System;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Main texture property block
/// </summary>
[Category("Assets/Material Property Blocks")]
public class MainTexturePropertyBlock : MaterialPropertyBlockProvider
{
    public AssetRef<ITexture2D> Texture;

    /// <inheritdoc />
    protected override void UpdateMaterialBlock(ref MaterialUpdateWriter writer)
    {
        writer.UpdateTexture(_MainTex, Texture, ColorProfile.Linear, ColorProfileRequirement.Default, Engine.AssetManager.DarkCheckerTexture);
    }

    /// <inheritdoc />
    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
        Texture = new AssetRef<ITexture2D>();
    }

    /// <inheritdoc />
    public override ISyncMember GetSyncMember(int index)
    {
        // Index 4 returns the texture after the four inherited members. Index 5 or above, or any
        // negative index, throws ArgumentOutOfRangeException.
        switch (index)
        {
            case 0: return persistent;
            case 1: return updateOrder;
            case 2: return EnabledField;
            case 3: return HighPriorityIntegration;
            case 4: return Texture;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// The property handle is created once for the type and reused by every instance's update.
    /// </summary>
    private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

    /// <summary>
    /// This field is static, so one flag is shared across all instances and read and written
    /// through PropertiesInitialized.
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
    /// Creates a new instance of <see cref="MainTexturePropertyBlock" />.
    /// </summary>
    public static MainTexturePropertyBlock __New()
    {
        return new MainTexturePropertyBlock();
    }
}
