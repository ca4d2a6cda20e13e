using System.Collections.Generic;

namespace FenrefenEngine;

public partial class WorldSwitcher
{
	/// <summary>
	/// Puts each orb under the orb of the world it was opened from (the focused world's stands
	/// alone), or under the visual root (the switcher's slot while there is none), so the repulsion
	/// tree follows the worlds; and draws a line from each orb to the orb it is under.
	/// </summary>
	private void RefreshOrbs()
	{
		Slot visualRoot = _visualRoot.Target ?? Slot;
		List<(Slot orb, Slot parent)> lines = new List<(Slot, Slot)>();
		foreach (KeyValuePair<World, OrbInfo> pair in _orbs)
		{
			OrbInfo info = pair.Value;
			Slot parent = info.lastParent != null && _orbs.TryGetValue(info.lastParent, out OrbInfo parentInfo) ? parentInfo.root : visualRoot;
			if (info.root.Parent != parent)
			{
				info.root.Parent = parent;
			}
			if (parent != visualRoot)
			{
				lines.Add((info.root, parent));
			}
		}
		MultiSegmentMesh mesh = _linesMesh.Target;
		if (mesh == null)
		{
			return;
		}
		mesh.Segments.Clear();
		foreach ((Slot orb, Slot parent) in lines)
		{
			MultiSegmentMesh.SegmentInfo segment = mesh.Segments.Add();
			segment.Radius.Value = LINE_RADIUS;
			segment.PointA.Value = mesh.Slot.GlobalPointToLocal(orb.GlobalPosition);
			segment.PointB.Value = mesh.Slot.GlobalPointToLocal(parent.GlobalPosition);
		}
	}
}
