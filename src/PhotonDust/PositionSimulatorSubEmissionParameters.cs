namespace FenrefenEngine.PhotonDust;

/// <summary>
/// Sub-emission on collision: EmitMin to EmitMax particles leave along the bounce direction,
/// blended toward a random one by RandomDirectionWeight.
/// </summary>
public class PositionSimulatorSubEmissionParameters : SubEmissionParameters<global::PhotonDust.PositionSimulatorSubEmissionParameters>
{
	public readonly Sync<int> EmitMin;

	public readonly Sync<int> EmitMax;

	[Range(0f, 1f)]
	public readonly Sync<float> RandomDirectionWeight;

	protected override void OnAwake()
	{
		base.OnAwake();
		RandomDirectionWeight.Value = 1f;
	}

	public override void Assign(global::PhotonDust.PositionSimulatorSubEmissionParameters parameters)
	{
		base.Assign(parameters);
		// Reversed bounds are swapped, as the sub-emitter modules do.
		parameters.EmitMin = EmitMin.Value <= EmitMax.Value ? EmitMin.Value : EmitMax.Value;
		parameters.EmitMax = EmitMin.Value <= EmitMax.Value ? EmitMax.Value : EmitMin.Value;
		parameters.RandomDirectionWeight = RandomDirectionWeight.Value;
	}
}
