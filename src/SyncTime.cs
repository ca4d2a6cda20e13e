namespace FenrefenEngine;

/// <summary>
/// A synchronized point in world time; CurrentTime is the seconds since then (negative before it).
/// </summary>
public class SyncTime : SyncField<double>
{
	public double CurrentTime
	{
		get
		{
			return World.Time.WorldTime - Value;
		}
		set
		{
			Value = World.Time.WorldTime - value;
		}
	}

	public void SetNow()
	{
		Value = World.Time.WorldTime;
	}
}
