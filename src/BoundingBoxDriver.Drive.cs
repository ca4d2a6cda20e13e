using Elements.Core;

namespace FenrefenEngine;

public partial class BoundingBoxDriver
{
	/// <summary>
	/// Each update takes the source's bounds in this slot's space: the centre as it is, the size
	/// grown by the padding on every side and then scaled. Nothing is driven while the source has
	/// no bounds yet.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		IBounded source = BoundedSource.Target;
		if (source == null || !source.IsBoundingBoxAvailable)
		{
			return;
		}
		BoundingBox bounds = source.GetBoundingBoxInSpace(Slot);
		if (!bounds.IsValid)
		{
			return;
		}
		if (Size.IsLinkValid)
		{
			Size.Target.Value = (bounds.Size + Padding.Value * 2f) * Scale.Value;
		}
		if (Center.IsLinkValid)
		{
			Center.Target.Value = bounds.Center;
		}
	}
}
