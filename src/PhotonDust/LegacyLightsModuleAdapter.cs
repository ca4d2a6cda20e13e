/*
 * Mirrors a legacy light onto a reference light and drives a lights-module enabled flag. When both
 * lights are set, the reference takes the legacy light's type, intensity, range, color, spot angle
 * and shadow settings, but only while the legacy light is enabled. The flag follows the legacy
 * light's type. With either light missing, the flag is forced off.
 */
using PhotonDust;
using System;

namespace FenrefenEngine.PhotonDust;

[Category(new string[]{ "Rendering/Particle System/Legacy Adapters" })]
public class LegacyLightsModuleAdapter : Component
{
	public readonly RelayRef<Light> LegacyLight;

	public readonly SyncRef<Light> ReferenceLight;

	public readonly FieldDrive<bool> LightsModuleEnabled;

	protected override void OnChanges()
	{
		base.OnChanges();
		Light legacyLight = LegacyLight.Target;
		Light referenceLight = ReferenceLight.Target;
		if (legacyLight != null && referenceLight != null)
		{
			// A disabled legacy light leaves the reference light's values as they were, though the
			// flag below still updates.
			if (legacyLight.Enabled)
			{
				referenceLight.LightType.Value = legacyLight.LightType.Value;
				referenceLight.Intensity.Value = legacyLight.Intensity.Value;
				referenceLight.Range.Value = legacyLight.Range.Value;
				referenceLight.Color.Value = legacyLight.Color.Value;
				referenceLight.SpotAngle.Value = legacyLight.SpotAngle.Value;
				referenceLight.ShadowType.Value = legacyLight.ShadowType.Value;
				referenceLight.ShadowStrength.Value = legacyLight.ShadowStrength.Value;
				referenceLight.ShadowNearPlane.Value = legacyLight.ShadowNearPlane.Value;
				referenceLight.ShadowMapResolution.Value = legacyLight.ShadowMapResolution.Value;
				referenceLight.ShadowBias.Value = legacyLight.ShadowBias.Value;
				referenceLight.ShadowNormalBias.Value = legacyLight.ShadowNormalBias.Value;
			}
			if (LightsModuleEnabled.IsLinkValid)
			{
				// Only Point and Spot legacy lights turn the module on; any other type turns it
				// off.
				LightsModuleEnabled.Target.Value = legacyLight.LightType.Value == Renderite.Shared.LightType.Point || legacyLight.LightType.Value == Renderite.Shared.LightType.Spot;
			}
		}
		else if (LightsModuleEnabled.IsLinkValid)
		{
			LightsModuleEnabled.Target.Value = false;
		}
	}
}
