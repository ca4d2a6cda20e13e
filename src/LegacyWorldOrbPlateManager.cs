using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Keeps world orbs standing on a plate: the orbs are children of this slot, set out in rows of
/// ORBS_PER_ROW, ORB_SPACING apart.
/// </summary>
[Category(new string[] { "Hidden" })]
public abstract class LegacyWorldOrbPlateManager : Component
{
	public const int ORBS_PER_ROW = 8;

	public const float ORB_SPACING = 0.25f;

	/// <summary>
	/// Adds the orbs on the plate to the list.
	/// </summary>
	protected void GetOrbs(List<WorldOrb> orbs)
	{
		foreach (Slot child in Slot.Children)
		{
			WorldOrb orb = child.GetComponent<WorldOrb>();
			if (orb != null)
			{
				orbs.Add(orb);
			}
		}
	}

	/// <summary>
	/// Puts a new orb on the first place none of the listed orbs stands on and adds it to the
	/// list.
	/// </summary>
	protected WorldOrb SpawnWorldOrb(List<WorldOrb> orbs)
	{
		int place = 0;
		while (orbs.Exists((WorldOrb o) => MathX.Approximately(o.Slot.LocalPosition, GetOrbPosition(place))))
		{
			place++;
		}
		Slot slot = Slot.AddSlot("World Orb");
		slot.LocalPosition = GetOrbPosition(place);
		WorldOrb orb = slot.AttachComponent<WorldOrb>();
		orbs.Add(orb);
		return orb;
	}

	protected void RemoveWorldOrb(WorldOrb orb)
	{
		orb.Slot.Destroy();
	}

	private static float3 GetOrbPosition(int place)
	{
		return new float3(place % ORBS_PER_ROW * ORB_SPACING, 0f, place / ORBS_PER_ROW * ORB_SPACING);
	}
}
