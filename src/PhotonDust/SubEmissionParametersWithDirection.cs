using Elements.Core;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Sub-emission whose particles start along Direction (or the emitting particle's direction of
/// travel), blended toward a random direction by RandomDirectionWeight.
/// </summary>
public class SubEmissionParametersWithDirection<P> : SubEmissionParameters<P> where P : global::PhotonDust.SubEmissionParametersWithDirection
{
	public readonly Sync<float3> Direction;

	[Range(0f, 1f)]
	public readonly Sync<float> RandomDirectionWeight;

	public readonly Sync<bool> DirectionFromVelocity;

	protected override void OnAwake()
	{
		base.OnAwake();
		Direction.Value = float3.Up;
		RandomDirectionWeight.Value = 1f;
	}

	public override void Assign(P parameters)
	{
		base.Assign(parameters);
		parameters.Direction = Direction.Value;
		parameters.RandomDirectionWeight = RandomDirectionWeight.Value;
		parameters.DirectionFromVelocity = DirectionFromVelocity.Value;
	}
}
