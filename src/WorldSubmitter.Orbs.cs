using Elements.Core;

namespace FenrefenEngine;

public partial class WorldSubmitter
{
	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = RADIUS;
		Height.Value = HEIGHT;
	}

	/// <summary>
	/// Submits every world orb that sits in the submitter: within Radius of its up axis and at most
	/// Height above it.
	/// </summary>
	public void Submit()
	{
		foreach (WorldOrb orb in World.RootSlot.GetComponentsInChildren<WorldOrb>())
		{
			float3 point = Slot.GlobalPointToLocal(orb.Slot.GlobalPosition);
			if (point.y >= 0f && point.y <= Height.Value && point.xz.Magnitude <= Radius.Value)
			{
				Submit(orb);
			}
		}
	}
}
