/*
 * A layer component that is user-space only, reports LayerType.OverlayLayer and exposes only the
 * three inherited sync members.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Rendering" })]
public class OverlayLayer : LayerComponent
{
	public override bool UserspaceOnly => true;

	public override LayerType LayerType => LayerType.OverlayLayer;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 2 map to the inherited members; any other index throws
		// ArgumentOutOfRangeException.
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		default:
			throw new global::System.ArgumentOutOfRangeException();
		}
	}

	public static OverlayLayer __New()
	{
		return new OverlayLayer();
	}
}
