/*
 * Defines materials with stencil support. An abstract base holds the shared surface inputs
 * (albedo, emission, normal, occlusion and depth offset) and the stencil and color-mask settings
 * that it exposes through IUIX_Material. Two concrete variants add either specular or metallic
 * inputs and choose their own shader. On each update, UpdateKeywords ties shader keywords to the
 * assigned textures, and UpdateMaterial pushes field values through the writer. The subclasses
 * call the base version first and then append their own properties. OnAwake sets the defaults that
 * a new instance starts with.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public abstract class PBS_StencilMaterial : MaterialProvider, IUIX_Material, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	/// <summary>
	/// Shader property handles are built from their names by implicit conversion and held
	/// statically, so every instance of the class reuses the same handles.
	/// </summary>
	private static MaterialProperty _MainTex_ST = "_MainTex_ST";

	private static MaterialProperty _Color = "_Color";

	private static MaterialProperty _MainTex = "_MainTex";

	private static MaterialProperty _EmissionColor = "_EmissionColor";

	private static MaterialProperty _EmissionMap = "_EmissionMap";

	private static MaterialProperty _NormalMap = "_NormalMap";

	private static MaterialProperty _NormalScale = "_NormalScale";

	private static MaterialProperty _OcclusionMap = "_OcclusionMap";

	private static MaterialProperty _AlphaClip = "_AlphaClip";

	private static MaterialProperty _OffsetFactor = "_OffsetFactor";

	private static MaterialProperty _OffsetUnits = "_OffsetUnits";

	private static MaterialProperty _Rect = "_Rect";

	private static MaterialProperty _ColorMask = "_ColorMask";

	private static MaterialProperty _StencilComp = "_StencilComp";

	private static MaterialProperty _Stencil = "_Stencil";

	private static MaterialProperty _StencilOp = "_StencilOp";

	private static MaterialProperty _StencilWriteMask = "_StencilWriteMask";

	private static MaterialProperty _StencilReadMask = "_StencilReadMask";

	/// <summary>
	/// UpdateMaterial sends TextureScale and TextureOffset together through UpdateST. OnAwake sets
	/// the scale to (1, 1) but leaves the offset untouched.
	/// </summary>
	public readonly Sync<float2> TextureScale;

	public readonly Sync<float2> TextureOffset;

	public readonly Sync<colorX> AlbedoColor;

	public readonly AssetRef<ITexture2D> AlbedoTexture;

	public readonly Sync<colorX> EmissiveColor;

	public readonly AssetRef<ITexture2D> EmissiveMap;

	[NormalMap]
	public readonly AssetRef<ITexture2D> NormalMap;

	public readonly Sync<float> NormalScale;

	public readonly AssetRef<ITexture2D> OcclusionMap;

	/// <summary>
	/// ColorMask is cast to byte when written, while the two stencil enums are cast to int. All
	/// three reach the shader as floats through SetFloat.
	/// </summary>
	public readonly Sync<ColorMask> ColorMask;

	public readonly Sync<StencilComparison> StencilComparison;

	public readonly Sync<StencilOperation> StencilOperation;

	/// <summary>
	/// OnAwake sets the stencil byte fields to ID 0 and both masks to 255. UpdateMaterial sends
	/// each one through UpdateByte.
	/// </summary>
	public readonly Sync<byte> StencilID;

	public readonly Sync<byte> StencilWriteMask;

	public readonly Sync<byte> StencilReadMask;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	/// <summary>
	/// The attribute makes the default -1, and OnAwake does not override it. UpdateMaterial hands
	/// the value to the writer unchanged.
	/// </summary>
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	/// <summary>
	/// These two fields only back the Rect and RectClip members of IUIX_Material.
	/// </summary>
	protected readonly Sync<Elements.Core.Rect> __rectDummy;

	protected readonly Sync<bool> __rectClipDummy;

	/// <summary>
	/// The field is static, so one initialization flag is shared by every instance that reads it
	/// through this property.
	/// </summary>
	private static bool _propertyInitializationState;

	private bool? _lastEmission;

	IField<StencilComparison> IUIX_Material.StencilComparison => StencilComparison;

	IField<StencilOperation> IUIX_Material.StencilOperation => StencilOperation;

	IField<byte> IUIX_Material.StencilID => StencilID;

	IField<byte> IUIX_Material.StencilWriteMask => StencilWriteMask;

	IField<byte> IUIX_Material.StencilReadMask => StencilReadMask;

	IField<ColorMask> IUIX_Material.ColorMask => ColorMask;

	IField<Elements.Core.Rect> IUIX_Material.Rect => __rectDummy;

	IField<bool> IUIX_Material.RectClip => __rectClipDummy;

	IField<int> IUIX_Material.RenderQueue => RenderQueue;

	/// <summary>
	/// The state is kept in a static field rather than on the instance. Each subclass overrides
	/// this property with its own static flag, so the specular and metallic variants track their
	/// initialization separately.
	/// </summary>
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
	/// Returning null supplies no keyword name for cutout, alpha blending or premultiplied alpha.
	/// </summary>
	protected override string CutoutFlag => null;

	protected override string AlphaBlendFlag => null;

	protected override string AlphaPremultiplyFlag => null;

	/// <summary>
	/// The base runs first, and then the defaults are set: white albedo, black emission, normal
	/// scale 1 and the full RGBA mask. The stencil settings are Always/Keep with ID 0 and masks of
	/// 255, so the stencil test passes and the buffer keeps its contents.
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		AlbedoColor.Value = colorX.White;
		EmissiveColor.Value = colorX.Black;
		TextureScale.Value = float2.One;
		NormalScale.Value = 1f;
		ColorMask.Value = FenrefenEngine.ColorMask.RGBA;
		StencilComparison.Value = FenrefenEngine.StencilComparison.Always;
		StencilOperation.Value = FenrefenEngine.StencilOperation.Keep;
		StencilID.Value = 0;
		StencilWriteMask.Value = byte.MaxValue;
		StencilReadMask.Value = byte.MaxValue;
	}

	protected override void OnMaterialReinitialize()
	{
		base.OnMaterialReinitialize();
		_lastEmission = null;
	}

	/// <summary>
	/// Each keyword is tied to its own texture reference, so a change to the assigned texture
	/// switches the matching shader variant.
	/// </summary>
	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		keywords.UpdateKeyword<ITexture2D>("_ALBEDOTEX", AlbedoTexture);
		keywords.UpdateKeyword<ITexture2D>("_NORMALMAP", NormalMap);
		keywords.UpdateKeyword<ITexture2D>("_EMISSIONTEX", EmissiveMap);
		keywords.UpdateKeyword<ITexture2D>("_OCCLUSION", OcclusionMap);
	}

	/// <summary>
	/// Subclasses call this first and then write their extra properties, so the shared state is
	/// written before the variant-specific state.
	/// </summary>
	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		// Instancing is always requested. The base class tracks the last sent value in
		// _lastInstancing.
		writer.UpdateInstancing(true, ref _lastInstancing);
		writer.UpdateRenderQueue(RenderQueue);
		writer.UpdateColor(_Color, AlbedoColor);
		// Albedo and emission pass the asset manager's dark checker texture as the final argument,
		// while the occlusion map passes none.
		writer.UpdateTexture(_MainTex, AlbedoTexture, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, base.AssetManager.DarkCheckerTexture);
		writer.UpdateST(_MainTex_ST, TextureScale, TextureOffset);
		writer.UpdateColor(_EmissionColor, EmissiveColor);
		writer.UpdateTexture(_EmissionMap, EmissiveMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default, base.AssetManager.DarkCheckerTexture);
		writer.UpdateFloat(_NormalScale, NormalScale);
		writer.UpdateNormalMap(_NormalMap, NormalMap);
		writer.UpdateTexture(_OcclusionMap, OcclusionMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default);
		writer.UpdateFloat(_OffsetFactor, OffsetFactor);
		writer.UpdateFloat(_OffsetUnits, OffsetUnits);
		// GetWasChangedAndClear both tests and resets the change flag. Each enum is therefore
		// written only on an update where it changed, and it is not resent on later updates.
		if (this.ColorMask.GetWasChangedAndClear())
		{
			writer.SetFloat(_ColorMask, (byte)this.ColorMask.Value);
		}
		if (this.StencilComparison.GetWasChangedAndClear())
		{
			writer.SetFloat(_StencilComp, (int)this.StencilComparison.Value);
		}
		if (this.StencilOperation.GetWasChangedAndClear())
		{
			writer.SetFloat(_StencilOp, (int)this.StencilOperation.Value);
		}
		writer.UpdateByte(_Stencil, StencilID);
		writer.UpdateByte(_StencilWriteMask, StencilWriteMask);
		writer.UpdateByte(_StencilReadMask, StencilReadMask);
	}
}
/// <summary>
/// The specular variant adds a specular color and map to the base and renders with the stencil
/// specular shader.
/// </summary>
[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_StencilMaterialSpecular : PBS_StencilMaterial
{
	private static MaterialProperty _SpecularColor = "_SpecularColor";

	private static MaterialProperty _SpecularMap = "_SpecularMap";

	public readonly Sync<colorX> SpecularColor;

	public readonly AssetRef<ITexture2D> SpecularMap;

	// This shader reference is filled by EnsureSharedShader in GetShader. Its attributes keep it
	// from being driven, saved or copied.
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	// This static flag is separate from the base class flag, so the initialization state is
	// tracked for this type alone.
	private static bool _propertyInitializationState;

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

	// EnsureSharedShader fills _regular from the official stencil specular shader and returns the
	// holder, and its Asset is the shader that gets used.
	protected override Shader GetShader()
	{
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSStencilSpecular).Asset;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		// The base keywords are updated first, and then the specular map keyword is added.
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_SPECULARMAP", SpecularMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateColor(_SpecularColor, SpecularColor);
		writer.UpdateTexture(_SpecularMap, SpecularMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default);
	}
}
/// <summary>
/// The metallic variant adds metallic, smoothness and a metallic map to the base, and it uses the
/// plain stencil shader.
/// </summary>
[Category(new string[] { "Assets/Materials/PBS" })]
public class PBS_StencilMaterialMetallic : PBS_StencilMaterial
{
	private static MaterialProperty _Metallic = "_Metallic";

	private static MaterialProperty _Glossiness = "_Glossiness";

	private static MaterialProperty _MetallicMap = "_MetallicMap";

	[Range(0f, 1f, "0.##")]
	public readonly Sync<float> Metallic;

	// The default is 0.25 and the range is 0 to 1. UpdateMaterial writes this value to the
	// _Glossiness property.
	[Range(0f, 1f, "0.##")]
	[DefaultValue(0.25f)]
	public readonly Sync<float> Smoothness;

	public readonly AssetRef<ITexture2D> MetallicMap;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	private static bool _propertyInitializationState;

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

	protected override Shader GetShader()
	{
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.PBSStencil).Asset;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		base.UpdateKeywords(keywords);
		keywords.UpdateKeyword<ITexture2D>("_METALLICMAP", MetallicMap);
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		base.UpdateMaterial(ref writer);
		writer.UpdateFloat(_Metallic, Metallic);
		writer.UpdateFloat(_Glossiness, Smoothness);
		writer.UpdateTexture(_MetallicMap, MetallicMap, Renderite.Shared.ColorProfile.sRGB, ColorProfileRequirement.Default);
	}

	// When the load data carries no ColorManagement feature flag, Metallic is converted through
	// LegacyLinearFloatColorFieldAdapter. The conversion is deferred with OnLoaded so that it runs
	// after the load has finished.
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (!control.GetFeatureFlag("ColorManagement").HasValue)
		{
			control.OnLoaded(this, delegate
			{
				control.Convert<LegacyLinearFloatColorFieldAdapter, float>(Metallic);
			});
		}
	}
}
