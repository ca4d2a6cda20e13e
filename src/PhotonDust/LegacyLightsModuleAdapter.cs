using PhotonDust;
using System;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Mirrors a legacy light into the reference light used by the lights module.
/// </summary>
[Category(new string[]{ "Rendering/Particle System/Legacy Adapters" })]
public class LegacyLightsModuleAdapter : Component
{
	public readonly RelayRef<Light> LegacyLight;

	public readonly SyncRef<Light> ReferenceLight;

	public readonly FieldDrive<bool> LightsModuleEnabled;

	protected override void OnChanges()
	{
		base.OnChanges();
		Light target = LegacyLight.Target;
		Light target2 = ReferenceLight.Target;
		// If either light is missing, the module is switched off.
		if (target != null && target2 != null)
		{
			// Settings are copied only while the legacy light is enabled. A disabled legacy light
			// leaves the reference light at its last copied values.
			if (target.Enabled)
			{
				target2.LightType.Value = target.LightType.Value;
				target2.Intensity.Value = target.Intensity.Value;
				target2.Range.Value = target.Range.Value;
				target2.Color.Value = target.Color.Value;
				target2.SpotAngle.Value = target.SpotAngle.Value;
				target2.ShadowType.Value = target.ShadowType.Value;
				target2.ShadowStrength.Value = target.ShadowStrength.Value;
				target2.ShadowNearPlane.Value = target.ShadowNearPlane.Value;
				target2.ShadowMapResolution.Value = target.ShadowMapResolution.Value;
				target2.ShadowBias.Value = target.ShadowBias.Value;
				target2.ShadowNormalBias.Value = target.ShadowNormalBias.Value;
			}
			// This check ignores Enabled: the module is on exactly when the legacy light is Point
			// or Spot.
			if (LightsModuleEnabled.IsLinkValid)
			{
				LightsModuleEnabled.Target.Value = target.LightType.Value == Renderite.Shared.LightType.Point || target.LightType.Value == Renderite.Shared.LightType.Spot;
			}
		}
		else if (LightsModuleEnabled.IsLinkValid)
		{
			LightsModuleEnabled.Target.Value = false;
		}
	}
}
