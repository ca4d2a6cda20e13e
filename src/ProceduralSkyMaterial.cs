/*
 * Feeds a procedural atmosphere skybox shader with synced atmosphere settings plus the color,
 * intensity and facing of an optional referenced light used as the sun. UpdateMaterial writes the
 * settings and caches the sun's values. Each common update compares the live light against that
 * cache to decide whether another material update is needed. The sun-disk keywords follow the
 * chosen quality, fall back to none when no light is referenced, and are rewritten only when that
 * choice changes or the keywords are new.
 */
using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Materials/Skybox")]
public class ProceduralSkyMaterial : SingleShaderMaterialProvider, ISkyboxMaterial
{
	public enum SunType
	{
		None,
		Simple,
		HighQuality
	}

	private static bool _propertyInitializationState = false;

	private static MaterialProperty _AtmosphereThickness = new MaterialProperty("_AtmosphereThickness");

	private static MaterialProperty _SkyTint = new MaterialProperty("_SkyTint");

	private static MaterialProperty _GroundColor = new MaterialProperty("_GroundColor");

	private static MaterialProperty _Exposure = new MaterialProperty("_Exposure");

	private static MaterialProperty _SunSize = new MaterialProperty("_SunSize");

	private static MaterialProperty _SunColor = new MaterialProperty("_SunColor");

	private static MaterialProperty _SunDirection = new MaterialProperty("_SunDirection");

	/// <summary>
	/// Last sun type written to the keywords. Null means nothing has been written yet, which forces
	/// the next UpdateKeywords to set all three keywords.
	/// </summary>
	private SunType? _lastSunType = null;

	public readonly Sync<SunType> SunQuality;

	public readonly Sync<float> SunSize;

	public readonly RelayRef<Light> Sun;

	public readonly Sync<float> AtmosphereThickness;

	public readonly Sync<colorX> SkyTint;

	public readonly Sync<colorX> GroundColor;

	public readonly Sync<float> Exposure;

	private float lastIntensity;

	private colorX lastColor;

	private float3 lastDirection;

	protected override Uri ShaderURL => OfficialAssets.Shaders.ProceduralSkybox;

	protected override string CutoutFlag => null;

	bool ISkyboxMaterial.IsSetupForSkybox => true;

	public override bool PropertiesInitialized
	{
		get => _propertyInitializationState;
		protected set => _propertyInitializationState = value;
	}

	// Unity's procedural sky defaults: a high quality sun disk over an earth-like atmosphere.
	protected override void OnAwake()
	{
		base.OnAwake();
		SunQuality.Value = SunType.HighQuality;
		SunSize.Value = 0.04f;
		AtmosphereThickness.Value = 1f;
		SkyTint.Value = new colorX(0.5f);
		GroundColor.Value = new colorX(0.369f, 0.349f, 0.341f);
		Exposure.Value = 1.3f;
	}

	/// <summary>
	/// The sun's values reach the material only through this; a turned or changed sun marks it
	/// for an update.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		Light sun = Sun.Target;
		if (sun != null && (sun.Intensity.Value != lastIntensity || sun.Color.Value != lastColor || sun.Slot.Forward != lastDirection))
		{
			MarkChangeDirty();
		}
	}

	protected override void UpdateMaterial(ref MaterialUpdateWriter writer)
	{
		writer.UpdateFloat(_AtmosphereThickness, AtmosphereThickness);
		writer.UpdateColor(_SkyTint, SkyTint);
		writer.UpdateColor(_GroundColor, GroundColor);
		writer.UpdateFloat(_Exposure, Exposure);
		writer.UpdateFloat(_SunSize, SunSize);
		Light sun = Sun.Target;
		// Without a light the cache falls to zero intensity, black and straight down, so the sun
		// color becomes black and the direction sent points up.
		lastIntensity = sun?.Intensity.Value ?? 0f;
		lastColor = sun?.Color.Value ?? colorX.Black;
		lastDirection = sun?.Slot.Forward ?? float3.Down;
		// The shader takes the sun's color times its intensity, and the direction towards the sun.
		writer.SetColor(_SunColor, lastColor * lastIntensity);
		writer.SetFloat4(_SunDirection, new float4(-lastDirection, 0f));
	}

	protected override void OnMaterialReinitialize()
	{
		base.OnMaterialReinitialize();
		// Clearing the cache makes the next keyword pass write the sun-disk keywords again.
		_lastSunType = null;
	}

	protected override void UpdateKeywords(ShaderKeywords keywords)
	{
		SunType sunType = ((Sun.Target != null) ? SunQuality.Value : SunType.None);
		if (sunType != _lastSunType || keywords.NeedsInitialization)
		{
			_lastSunType = sunType;
			// The three keywords are mutually exclusive: exactly one is set true on each write.
			keywords.SetKeyword("_SUNDISK_NONE", sunType == SunType.None);
			keywords.SetKeyword("_SUNDISK_SIMPLE", sunType == SunType.Simple);
			keywords.SetKeyword("_SUNDISK_HIGH_QUALITY", sunType == SunType.HighQuality);
		}
	}

	void ISkyboxMaterial.SetupForSkybox()
	{
	}
}
