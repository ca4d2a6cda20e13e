// Replacement for PhotonDust's follower modules' common part: picking which particles a module follows
// (trails, ribbon points, lights) by ratio and distribution, up to a cap.
namespace PhotonDust;

public abstract class ParticleFollowerModule : ParticleModule
{
	private float _loopAccumulator;

	/// <summary>Share of the new particles that get followed, 0..1.</summary>
	public float Ratio = 1f;

	public ParticleFollowerDistribution Distribution;

	/// <summary>At most this many particles are followed at once.</summary>
	public int MaxFollowers = 16384;

	internal override ModuleStage Stage => ModuleStage.Output;

	/// <summary>Particles followed now.</summary>
	internal abstract int FollowerCount { get; }

	/// <summary>Whether the particle being born gets followed.</summary>
	internal bool PickNewParticle()
	{
		if (FollowerCount >= MaxFollowers || !(Ratio > 0f))
		{
			return false;
		}
		if (Distribution == ParticleFollowerDistribution.Random)
		{
			return System.Random.NextSingle() < Ratio;
		}
		_loopAccumulator += Ratio;
		if (_loopAccumulator >= 1f)
		{
			_loopAccumulator -= 1f;
			return true;
		}
		return false;
	}
}
