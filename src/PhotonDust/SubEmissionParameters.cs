namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Where a sub-emitter's particles are born (the Target system, which may be the emitting one)
/// and how much of the emitting particle's velocity they take over. Positions are handed over as
/// they are, so the target should simulate in the same space as the emitting system.
/// </summary>
public class SubEmissionParameters<P> : SyncObject where P : global::PhotonDust.SubEmissionParameters
{
	public readonly SyncRef<ParticleSystem> Target;

	public readonly Sync<float> InheritVelocity;

	public virtual void Assign(P parameters)
	{
		parameters.Target = Target.Target?.Manager?.NativeSystem;
		parameters.InheritVelocity = InheritVelocity.Value;
	}
}
