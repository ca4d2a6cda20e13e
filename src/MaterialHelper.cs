using System;
using Elements.Core;
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Provides utility methods and extensions for working with materials, including property transfer, state conversion,
/// and global material operations.
/// </summary>
/// <remarks>MaterialHelper offers extension methods for converting between material enums and
/// copying material properties across supported material types. It also includes static methods for updating materials
/// and replacing materials throughout a slot hierarchy, supporting both immediate and undoable operations. This class
/// is typically used in scenarios where bulk property updates, material replacement, or consistent behavior across
/// multiple materials is required.</remarks>
public static class MaterialHelper
{
    /// <summary>
    /// Determines whether the specified blend mode represents a transparent blend mode.
    /// </summary>
    /// <param name="blendmode">The blend mode to evaluate for transparency. Must be a valid <see cref="BlendMode"/> value.</param>
    /// <returns>true if the blend mode is considered transparent; otherwise, false.</returns>
    public static bool IsTransparent(this BlendMode blendmode)
    {
        // Only Opaque and Cutout count as non-transparent; any other blend mode, including ones
        // added later, falls to the default arm and is treated as transparent.
        return blendmode switch
        {
            BlendMode.Opaque or BlendMode.Cutout => false,
            _ => true,
        };
    }

    /// <summary>
    /// Determines whether z-buffer writing is enabled based on the specified z-write mode, blend mode, and opacity
    /// setting.
    /// </summary>
    /// <param name="zwrite">The z-write mode to evaluate. Determines whether z-buffer writing is automatic, explicitly enabled, or
    /// disabled.</param>
    /// <param name="blendMode">The blend mode to consider when using automatic z-write. Transparency in the blend mode influences the
    /// result.</param>
    /// <param name="opaqueZwrite">true to enable z-buffer writing for opaque objects when using automatic z-write; otherwise, false.</param>
    /// <returns>true if z-buffer writing should be enabled; otherwise, false.</returns>
    /// <exception cref="Exception">Thrown if the specified z-write mode is invalid.</exception>
    public static bool GetZWrite(this ZWrite zwrite, BlendMode blendMode, bool opaqueZwrite = true)
    {
        // Reduces the blend mode to a transparency flag so both overloads share one rule set.
        return zwrite.GetZWrite(blendMode.IsTransparent(), opaqueZwrite);
    }

    /// <summary>
    /// Determines whether z-buffer writing is enabled based on the specified settings and transparency state.
    /// </summary>
    /// <param name="zwrite">The z-write mode that determines how z-buffer writing is handled. <see cref="ZWrite.Auto"/> enables writing
    /// based on transparency, <see cref="ZWrite.Off"/> disables writing, and <see cref="ZWrite.On"/> always enables
    /// writing.</param>
    /// <param name="transparent">Indicates whether the material is transparent. Used only when <paramref name="zwrite"/> is set to <see
    /// cref="ZWrite.Auto"/>.</param>
    /// <param name="opaqueZwrite">Specifies whether to enable z-buffer writing for opaque materials when <paramref name="zwrite"/> is set to
    /// <see cref="ZWrite.Auto"/>. The default is <see langword="true"/>.</param>
    /// <returns><see langword="true"/> if z-buffer writing should be enabled; otherwise, <see langword="false"/>.</returns>
    /// <exception cref="Exception">Thrown if <paramref name="zwrite"/> is not a valid <see cref="ZWrite"/> value.</exception>
    public static bool GetZWrite(this ZWrite zwrite, bool transparent, bool opaqueZwrite = true)
    {
        // Under Auto, transparent materials never write depth, and opaque ones write only when
        // opaqueZwrite allows it; On and Off ignore both flags.
        return zwrite switch
        {
            ZWrite.Auto => !transparent && opaqueZwrite,
            ZWrite.Off => false,
            ZWrite.On => true,
            _ => throw new Exception("Invalid zwrite"),
        };
    }

    /// <summary>
    /// Converts the specified culling mode to its corresponding sidedness enumeration value.
    /// </summary>
    /// <param name="culling">The culling mode to convert. Specifies whether culling is disabled, or configured for the front or back faces
    /// only.</param>
    /// <returns>A <see cref="Sidedness"/> value that represents the equivalent sidedness for the given culling mode.</returns>
    /// <exception cref="ArgumentException">Thrown when the specified culling mode is not valid.</exception>
    public static Sidedness ToSidedness(this Culling culling)
    {
        // Culling names the faces that are discarded while Sidedness names the faces that are
        // kept, so Front culling maps to Back sidedness and the reverse.
        return culling switch
        {
            Culling.Off => Sidedness.Double,
            Culling.Front => Sidedness.Back,
            Culling.Back => Sidedness.Front,
            _ => throw new ArgumentException("Invalid culling: " + culling.ToString()),
        };
    }

    /// <summary>
    /// Determines the appropriate face culling mode based on the specified sidedness and blend mode.
    /// </summary>
    /// <param name="sidedness">The desired sidedness of the geometry to be rendered. Specifies whether geometry is visible from one side,
    /// both sides, or only from a specific facing direction.</param>
    /// <param name="blendMode">The blend mode applied to the geometry. Affects the culling behavior, especially for transparent blending
    /// modes.</param>
    /// <returns>A <see cref="Culling"/> value that indicates whether back-face, front-face, or no culling should be used for
    /// the given sidedness and blend mode.</returns>
    public static Culling GetCulling(this Sidedness sidedness, BlendMode blendMode)
    {
        // Reduces the blend mode to a transparency flag, so Cutout behaves like Opaque here.
        return sidedness.GetCulling(blendMode.IsTransparent());
    }

    /// <summary>
    /// Determines the appropriate face culling mode based on the desired sidedness and whether the material is
    /// transparent.
    /// </summary>
    /// <param name="sidedness">The sidedness setting that specifies which faces of the material should be rendered or culled. Use Auto for
    /// automatic selection, Double to render both sides, Front to render only front faces, or Back to render only back
    /// faces.</param>
    /// <param name="transparent">A value indicating whether the material is transparent. When set to true, culling is disabled for transparent
    /// materials; otherwise, default culling is applied.</param>
    /// <returns>A <see cref="Culling"/> value that specifies the culling mode to use for rendering the material.</returns>
    /// <exception cref="Exception">Thrown if an invalid sidedness value is specified.</exception>
    public static Culling GetCulling(this Sidedness sidedness, bool transparent)
    {
        // Keeping front faces means culling back faces and the reverse. Auto culls nothing for
        // transparent materials so both sides stay visible, and culls back faces otherwise.
        return sidedness switch
        {
            Sidedness.Auto => transparent ? Culling.Off : Culling.Back,
            Sidedness.Double => Culling.Off,
            Sidedness.Front => Culling.Back,
            Sidedness.Back => Culling.Front,
            _ => throw new Exception("Invalid sidedness"),
        };
    }

    /// <summary>
    /// Copies the properties of a material from a source asset provider to a destination asset provider.
    /// </summary>
    /// <remarks>This method copies color, texture, and other relevant material properties between
    /// providers based on the types of the source and destination materials. If the providers support compatible
    /// material interfaces, specific properties are mapped accordingly. This enables material conversion between
    /// different rendering pipelines or formats as long as the interfaces are compatible.</remarks>
    /// <param name="from">The source material asset provider from which material properties are copied. Must not be null.</param>
    /// <param name="to">The destination material asset provider to which material properties are applied. Must not be null and must
    /// support the properties being copied.</param>
    public static void CopyMaterialProperties(IAssetProvider<Material> from, IAssetProvider<Material> to)
    {
        ((Component)to).CopyProperties((Component)from);
        // Either cast may be null; each block below runs only when both the source and target
        // expose the interface it reads and writes.
        ICommonMaterial fromCommon = from as ICommonMaterial;
        ICommonMaterial toCommon = to as ICommonMaterial;
        if (fromCommon != null && toCommon != null)
        {
            toCommon.Color = fromCommon.Color;
            toCommon.TextureOffset = fromCommon.TextureOffset;
            toCommon.TextureScale = fromCommon.TextureScale;
            toCommon.NormalScale = fromCommon.NormalScale;
            toCommon.NormalTextureScale = fromCommon.NormalTextureScale;
            toCommon.NormalTextureOffset = fromCommon.NormalTextureOffset;
            toCommon.MainTexture = fromCommon.MainTexture;
            toCommon.NormalMap = fromCommon.NormalMap;
        }
        // When a material implements both interfaces, the later blocks overwrite fields set
        // earlier, so the PBS-to-PBS block has the final say on the fields it shares.
        IPBS_Material fPBS = from as IPBS_Material;
        IPBS_Material tPBS = to as IPBS_Material;
        // Maps the common material's main color and texture onto the PBS albedo fields. Normal
        // scale is not carried across this way.
        if (tPBS != null && fromCommon != null)
        {
            tPBS.AlbedoColor = fromCommon.Color;
            tPBS.TextureOffset = fromCommon.TextureOffset;
            tPBS.TextureScale = fromCommon.TextureScale;
            tPBS.AlbedoTexture = fromCommon.MainTexture;
            tPBS.NormalMap = fromCommon.NormalMap;
        }
        // Reverse mapping from PBS albedo into the common fields; it runs after the block above
        // and wins where both apply.
        if (toCommon != null && fPBS != null)
        {
            toCommon.Color = fPBS.AlbedoColor;
            toCommon.TextureOffset = fPBS.TextureOffset;
            toCommon.TextureScale = fPBS.TextureScale;
            toCommon.MainTexture = fPBS.AlbedoTexture;
            toCommon.NormalMap = fPBS.NormalMap;
        }
        if (fPBS != null && tPBS != null)
        {
            tPBS.TextureScale = fPBS.TextureScale;
            tPBS.TextureOffset = fPBS.TextureOffset;
            tPBS.AlbedoColor = fPBS.AlbedoColor;
            tPBS.AlbedoTexture = fPBS.AlbedoTexture;
            tPBS.EmissiveColor = fPBS.EmissiveColor;
            tPBS.EmissiveMap = fPBS.EmissiveMap;
            tPBS.NormalScale = fPBS.NormalScale;
            tPBS.NormalMap = fPBS.NormalMap;
            tPBS.OcclusionMap = fPBS.OcclusionMap;
            tPBS.BlendMode = fPBS.BlendMode;
            tPBS.AlphaCutoff = fPBS.AlphaCutoff;
            // Specular and metallic settings are copied only between matching workflows; a
            // specular-to-metallic copy leaves smoothness and maps at their target values.
            if (tPBS is IPBS_Specular toSpecular && fPBS is IPBS_Specular fromSpecular)
            {
                toSpecular.SpecularColor = fromSpecular.SpecularColor;
                toSpecular.Smoothness = fromSpecular.Smoothness;
                toSpecular.SpecularMap = fromSpecular.SpecularMap;
            }
            if (fPBS is IPBS_Metallic fromMet && tPBS is IPBS_Metallic toMet)
            {
                toMet.Metallic = fromMet.Metallic;
                toMet.Smoothness = fromMet.Smoothness;
                toMet.MetallicMap = fromMet.MetallicMap;
            }
        }
        if (from is IStereoMaterial fStereo && to is IStereoMaterial tStereo)
        {
            tStereo.StereoTextureTransform = fStereo.StereoTextureTransform;
            tStereo.LeftEyeTextureScale = fStereo.LeftEyeTextureScale;
            tStereo.LeftEyeTextureOffset = fStereo.LeftEyeTextureOffset;
            tStereo.RightEyeTextureScale = fStereo.RightEyeTextureScale;
            tStereo.RightEyeTextureOffset = fStereo.RightEyeTextureOffset;
        }

        // This pair gets an explicit field mapping for the settings that differ between the two
        // types; the outline style enum is translated case by case.
        if (from is FlatLitToonMaterial flatLitToon && to is XiexeToonMaterial xiexeToon)
        {
            xiexeToon.EmissionMap.Target = flatLitToon.EmissionMap.Target;

            xiexeToon.EmissionColor.Value = flatLitToon.EmissionColor.Value;
            xiexeToon.EmissionMapOffset.Value = flatLitToon.EmissionMapOffset.Value;
            xiexeToon.EmissionMapScale.Value = flatLitToon.EmissionMapScale.Value;
            xiexeToon.AlphaClip.Value = (float)flatLitToon.AlphaCutoff;
            xiexeToon.BlendMode.Value = flatLitToon.BlendMode.Value;
            xiexeToon.ZWrite.Value = flatLitToon.ZWrite.Value;
            // An outline value not listed here leaves the target's Outline and tint untouched.
            switch (flatLitToon.Outline.Value)
            {
                case FlatLitToonMaterial.OutlineStyle.None:
                    xiexeToon.Outline.Value = XiexeToonMaterial.OutlineStyle.None;
                    break;
                // Both Colored and Tinted become Emissive outlines and differ only in whether the
                // albedo tint is applied.
                case FlatLitToonMaterial.OutlineStyle.Colored:
                    xiexeToon.Outline.Value = XiexeToonMaterial.OutlineStyle.Emissive;
                    xiexeToon.OutlineAlbedoTint.Value = false;
                    break;
                case FlatLitToonMaterial.OutlineStyle.Tinted:
                    xiexeToon.Outline.Value = XiexeToonMaterial.OutlineStyle.Emissive;
                    xiexeToon.OutlineAlbedoTint.Value = true;
                    break;
            }
            xiexeToon.OutlineColor.Value = flatLitToon.OutlineColor;
            xiexeToon.OutlineWidth.Value = flatLitToon.OutlineWidth.Value;
            xiexeToon.OffsetFactor.Value = (float)flatLitToon.OffsetFactor;
            xiexeToon.OffsetUnits.Value = (float)flatLitToon.OffsetUnits;
            xiexeToon.RenderQueue.Value = flatLitToon.RenderQueue.Value;
        }
    }

    /// <summary>
    /// Attempts to set the value of the specified asset reference to the given material, optionally creating an undo
    /// point if the value changes.
    /// </summary>
    /// <param name="assetRef">A reference to the asset whose target material will be updated. The reference must support undo operations if
    /// changes are to be tracked.</param>
    /// <param name="material">The material asset to assign to the asset reference. If this argument matches the current target of the asset
    /// reference, no change is made and no undo point is created.</param>
    /// <returns>true if the asset reference's target was changed and an undo point was created; otherwise, false.</returns>
    public static bool UndoableSetMaterial(this AssetRef<Material> assetRef, IAssetProvider<Material> material)
    {
        // Reference comparison: assigning the material that is already set records no undo step
        // and reports no change.
        if (assetRef.Target != material)
        {
            // The undo point must be taken before assigning so that it holds the old target.
            assetRef.CreateUndoPoint();
            assetRef.Target = material;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces all occurrences of a specified material with a new material within a slot hierarchy, optionally
    /// applying material policies and supporting undo operations.
    /// </summary>
    /// <param name="root">The root <see cref="Slot"/> from which the search and replacement operation begins. All descendant slots are
    /// included based on the search predicate.</param>
    /// <param name="oldMaterial">The material to be replaced. Only components referencing this material will be updated.</param>
    /// <param name="newMaterial">The material to set in place of <paramref name="oldMaterial"/>. Cannot be null.</param>
    /// <param name="respectPolicy">A value indicating whether to apply material policies that may prevent replacement. If <see
    /// langword="true"/>, policies found in parent slots can restrict the operation.</param>
    /// <param name="undoable">A value indicating whether the replacement should be recorded as an undoable operation. If <see
    /// langword="true"/>, changes can be reverted using the standard undo mechanism; otherwise, changes are applied
    /// directly.</param>
    /// <returns>The number of material references that were replaced.</returns>
    public static int ReplaceAll(Slot root, IAssetProvider<Material> oldMaterial, IAssetProvider<Material> newMaterial, bool respectPolicy = true, bool undoable = true)
    {
        // Returns the count produced by the traversal. The last delegate prunes slots carrying an
        // UndoManager, so those subtrees are never changed.
        return root.World.ForeachWorldElement<AssetRef<Material>>(root, delegate (AssetRef<Material> syncRef)
        {
            // Only references that point exactly at oldMaterial are touched.
            if (syncRef.Target != oldMaterial)
            {
                return;
            }

            if (respectPolicy)
            {
                // Only enabled policies count; the nearest one above the reference's slot decides,
                // and with none found the replacement proceeds.
                IMaterialApplyPolicy parentComponentInParents = syncRef.FindNearestParent<Slot>().GetComponentInParents<IMaterialApplyPolicy>((IMaterialApplyPolicy p) => p.Enabled);
                if (parentComponentInParents != null && !parentComponentInParents.CanApplyMaterial)
                {
                    return;
                }
            }

            if (undoable)
            {
                // The result is ignored; a reference is skipped only when it already holds
                // newMaterial.
                UndoableSetMaterial(syncRef, newMaterial);
            }
            else
            {
                syncRef.Target = newMaterial;
            }
        }, (Slot s) => s.GetComponent<UndoManager>() == null);
    }

    /// <summary>
    /// Applies vertex color rendering keywords to material shaders based on the specified color profile, removing any
    /// existing color interpolation keywords.
    /// </summary>
    /// <remarks>This method updates material shaders to use the appropriate vertex color interpolation
    /// space for rendering, depending on the color profile. Only one interpolation mode can be active at a time; any
    /// previously set interpolation keyword is removed before applying the new one. This ensures consistent rendering
    /// results across all materials that use the provided keyword set.</remarks>
    /// <param name="keywords">The ShaderKeywords instance to update with the vertex color interpolation space keywords.</param>
    /// <param name="profile">The color profile that determines the interpolation space for vertex colors. Linear, sRGB and HDRsRGB
    /// are supported; any other profile falls back to Linear.</param>
    public static void UpdateVertexColorInterpolationSpace(this ShaderKeywords keywords, ColorProfile profile)
    {
        // Exactly one of the three keywords ends up enabled. HDRsRGB shares the sRGB keyword, so
        // the HDRsRGB keyword is always cleared.
        switch (profile)
        {
            case ColorProfile.Linear:
                keywords.SetKeyword("_VERTEX_LINEAR_COLOR", true);
                keywords.SetKeyword("_VERTEX_SRGB_COLOR", false);
                keywords.SetKeyword("_VERTEX_HDRSRGB_COLOR", false);
                break;
            case ColorProfile.sRGB:
            case ColorProfile.HDRsRGB:
                keywords.SetKeyword("_VERTEX_LINEAR_COLOR", false);
                keywords.SetKeyword("_VERTEX_SRGB_COLOR", true);
                keywords.SetKeyword("_VERTEX_HDRSRGB_COLOR", false);
                break;
            default:
                UniLog.Warning($"Unsupported color profile for vertex coloration: {profile}. Falling back to Linear");
                keywords.SetKeyword("_VERTEX_LINEAR_COLOR", true);
                keywords.SetKeyword("_VERTEX_SRGB_COLOR", false);
                keywords.SetKeyword("_VERTEX_HDRSRGB_COLOR", false);
                break;
        }
    }

    /// <summary>
    /// Drives the material's color field that the shader property names (the property without its
    /// leading underscore, as "_TintColor" names TintColor) from the color. A material without
    /// such a field is left alone and gives null.
    /// </summary>
    public static ValueCopy<colorX> DriveColorUserMat(this IField<colorX> color, MaterialProvider material, string property)
    {
        return material.TryGetField<colorX>(property.TrimStart('_')).DriveFrom(color);
    }
}
