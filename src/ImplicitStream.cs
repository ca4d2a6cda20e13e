namespace FenrefenEngine;

/// <summary>
/// A stream sent on a fixed schedule of sync ticks: every Period ticks, offset by Phase.
/// </summary>
public abstract class ImplicitStream : Stream
{
	protected readonly Sync<uint> _period;

	protected readonly Sync<uint> _phase;

	public override uint Period => _period.Value;

	public override uint Phase => _phase.Value;

	public void SetUpdatePeriod(uint period, uint phase = 0)
	{
		_period.Value = period;
		_phase.Value = phase;
	}

	protected override void OnInit()
	{
		base.OnInit();
		_period.Value = 1;
	}
}
