/*
 * Drives a particle follower distribution field from a boolean, where true selects Random and
 * false selects Loop, written only while the drive link is valid.
 */
using System;

namespace FenrefenEngine.PhotonDust;

[Category(new string[]{ "Rendering/Particle System/Legacy Adapters" })]
public class LegacyDistributionAdapter : Component
{
	public readonly Sync<bool> UseRandomDistribution;

	public readonly FieldDrive<global::PhotonDust.ParticleFollowerDistribution> Distribution;

	protected override void OnChanges()
	{
		base.OnChanges();
		if (Distribution.IsLinkValid)
		{
			Distribution.Target.Value = (UseRandomDistribution.Value ? global::PhotonDust.ParticleFollowerDistribution.Random : global::PhotonDust.ParticleFollowerDistribution.Loop);
		}
	}
}
