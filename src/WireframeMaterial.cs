/*
 * Configures a wireframe material. Synced fields hold the thickness, outer and inner line and fill
 * colors with their far variants, a texture, and depth and offset settings. GetShader picks a
 * single- or double-sided shared shader by DoubleSided, and UpdateKeywords toggles the fresnel and
 * screen-space keywords. UpdateMaterial writes the values to the shader, sending far colors only
 * when UseFresnel is on and inner colors only when DoubleSided is on. The highest fill alpha it
 * sends decides the transparency flag used for depth writing.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Materials/Unlit" })]

public class WireframeMaterial : MaterialProvider, ICommonMaterial, IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	// Write-only; sets LineColor to the value and FillColor to its rgb_ form, so one assignment
	// updates both the line and the fill.
	public colorX Color
	{
		set
		{
			LineColor.Value = value;
			FillColor.Value = value.rgb_;
		}
	}

	public colorX FarColor
	{
		set
		{
			LineFarColor.Value = value;
			FillFarColor.Value = value.rgb_;
		}
	}

	public colorX InnerColor
	{
		set
		{
			InnerLineColor.Value = value;
			InnerFillColor.Value = value.rgb_;
		}
	}

	public colorX InnerFarColor
	{
		set
		{
			InnerLineFarColor.Value = value;
			InnerFillFarColor.Value = value.rgb_;
		}
	}

	public readonly Sync<float> Thickness;

	public readonly Sync<bool> ScreenSpace;

	public readonly Sync<colorX> LineColor;

	public readonly Sync<colorX> FillColor;

	public readonly Sync<colorX> InnerLineColor;

	public readonly Sync<colorX> InnerFillColor;

	// Gates both the _FRESNEL keyword and whether Exp and every far color are written in
	// UpdateMaterial.
	public readonly Sync<bool> UseFresnel;

	public readonly Sync<colorX> LineFarColor;

	public readonly Sync<colorX> FillFarColor;

	public readonly Sync<colorX> InnerLineFarColor;

	public readonly Sync<colorX> InnerFillFarColor;

	public readonly Sync<float> Exp;

	public readonly AssetRef<ITexture2D> Texture;

	public readonly Sync<FenrefenEngine.ZWrite> ZWrite;

	public readonly Sync<bool> DoubleSided;

	public readonly Sync<float> OffsetFactor;

	public readonly Sync<float> OffsetUnits;

	// The value, -1 unless changed, is passed to SetRenderQueue without any check.
	[DefaultValue(-1)]
	public readonly Sync<int> RenderQueue;

	// Holds the single-sided shared shader once EnsureSharedShader fills it; it is not saved,
	// copied or driven.
	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regular;

	[NonDrivable]
	[NonPersistent]
	[DontCopy]
	protected readonly AssetRef<Shader> _regularDoubleSided;

	private static MaterialProperty _Thickness = new MaterialProperty("_Thickness");

	private static MaterialProperty _LineColor = new MaterialProperty("_LineColor");

	private static MaterialProperty _FillColor = new MaterialProperty("_FillColor");

	private static MaterialProperty _Exp = new MaterialProperty("_Exp");

	private static MaterialProperty _LineFarColor = new MaterialProperty("_LineFarColor");

	private static MaterialProperty _FillFarColor = new MaterialProperty("_FillFarColor");

	private static MaterialProperty _InnerLineColor = new MaterialProperty("_InnerLineColor");

	private static MaterialProperty _InnerFillColor = new MaterialProperty("_InnerFillColor");

	private static MaterialProperty _InnerLineFarColor = new MaterialProperty("_InnerLineFarColor");

	private static MaterialProperty _InnerFillFarColor = new MaterialProperty("_InnerFillFarColor");

	private static MaterialProperty _MainTex = new MaterialProperty("_MainTex");

	private static MaterialProperty _ZWrite = new MaterialProperty("_ZWrite");

	private static MaterialProperty _OffsetFactor = new MaterialProperty("_OffsetFactor");

	private static MaterialProperty _OffsetUnits = new MaterialProperty("_OffsetUnits");

	// Static, so one flag is shared through PropertiesInitialized by every WireframeMaterial
	// instance.
	private static bool _propertyInitializationState = false;

	// Defaults give a black outer line with a clear fill, white far colors, and inner lines at
	// 0.73 alpha; UseFresnel and DoubleSided are left unset here.
	protected override void OnAwake()
	{
		base.OnAwake();
		Thickness.Value = 0.001f;
		ScreenSpace.Value = false;
		LineColor.Value = colorX.Black;
		FillColor.Value = colorX.Clear;
		InnerLineColor.Value = colorX.Black.SetA(0.73f);
		InnerFillColor.Value = colorX.Black.rgb_;
		LineFarColor.Value = colorX.White;
		FillFarColor.Value = colorX.White.rgb_;
		InnerLineFarColor.Value = colorX.White.SetA(0.73f);
		InnerFillFarColor.Value = colorX.White.rgb_;
		Exp.Value = 1f;
		ZWrite.Value = FenrefenEngine.ZWrite.Auto;
	}

	// Each branch fills its own reference field through EnsureSharedShader, so the two shaders are
	// tracked separately.
	protected override Shader GetShader()
	{
		if (DoubleSided.Value)
		{
			return EnsureSharedShader(_regularDoubleSided, OfficialAssets.Shaders.WireframeDoubleSided).Asset;
		}
		return EnsureSharedShader(_regular, OfficialAssets.Shaders.Wireframe).Asset;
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

	// Unlike the public Color setter, this one assigns only FillColor and leaves LineColor
	// unchanged.
	colorX ICommonMaterial.Color
	{
		get
		{
			return FillColor;
		}
		set
		{
			FillColor.Value = value;
		}
	}

	// Texture and normal transforms are fixed: getters return identity values and setters discard
	// their input.
	float2 ICommonMaterial.TextureScale
	{
		get
		{
			return float2.One;
		}
		set
		{
		}
	}

	float2 ICommonMaterial.TextureOffset
	{
		get
		{
			return float2.Zero;
		}
		set
		{
		}
	}

	float ICommonMaterial.NormalScale
	{
		get
		{
			return 1f;
		}
		set
		{
		}
	}

	float2 ICommonMaterial.NormalTextureScale
	{
		get
		{
			return float2.One;
		}
		set
		{
		}
	}

	float2 ICommonMaterial.NormalTextureOffset
	{
		get
		{
			return float2.Zero;
		}
		set
		{
		}
	}

	IAssetProvider<ITexture2D> ICommonMaterial.MainTexture
	{
		get
		{
			return Texture.Target;
		}
		set
		{
			Texture.Target = value;
		}
	}

	// There is no normal map: the getter returns null and assignments are ignored.
	IAssetProvider<ITexture2D> ICommonMaterial.NormalMap
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		keywords.UpdateKeyword("_FRESNEL", UseFresnel);
		keywords.UpdateKeyword("_SCREENSPACE", ScreenSpace);
	}

	// maxAlpha starts at the outer fill alpha and is raised only by fill colors that are actually
	// written, so line alphas never count. Example: a FillColor alpha of 0.5 with UseFresnel on
	// and a FillFarColor alpha of 0.9 gives 0.9, so the flag passed to GetZWrite is false. With
	// UseFresnel off it stays 0.5 and the flag is true.
	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateInstancing(true, ref _lastInstancing);
		float maxAlpha = FillColor.Value.a;
		writer.SetFloat((int)_Thickness, Thickness);
		writer.SetColor((int)_LineColor, LineColor.Value);
		writer.SetColor((int)_FillColor, FillColor.Value);
		if (UseFresnel.Value)
		{
			writer.SetFloat((int)_Exp, Exp.Value);
			writer.SetColor((int)_LineFarColor, LineFarColor.Value);
			writer.SetColor((int)_FillFarColor, FillFarColor.Value);
			maxAlpha = MathX.Max(FillFarColor.Value.a, maxAlpha);
		}
		if (DoubleSided.Value)
		{
			writer.SetColor((int)_InnerLineColor, InnerLineColor.Value);
			writer.SetColor((int)_InnerFillColor, InnerFillColor.Value);
			maxAlpha = MathX.Max(InnerFillColor.Value.a, maxAlpha);
			if (UseFresnel.Value)
			{
				writer.SetColor((int)_InnerLineFarColor, InnerLineFarColor.Value);
				writer.SetColor((int)_InnerFillFarColor, InnerFillFarColor.Value);
				maxAlpha = MathX.Max(InnerFillFarColor.Value.a, maxAlpha);
			}
		}
		writer.SetTexture((int)_MainTex, Texture.Asset);
		writer.SetRenderQueue(RenderQueue.Value);
		// The boolean from GetZWrite becomes 1 or 0 for the _ZWrite float, and the transparency
		// flag is true when maxAlpha is below 0.75.
		writer.SetFloat((int)_ZWrite, (float)(MaterialHelper.GetZWrite(ZWrite.Value, maxAlpha < 0.75f, true) ? 1 : 0));
		writer.SetFloat((int)_OffsetFactor, (float)OffsetFactor);
		writer.SetFloat((int)_OffsetUnits, (float)OffsetUnits);
	}
}
