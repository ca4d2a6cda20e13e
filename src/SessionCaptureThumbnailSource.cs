/*
 * Captures session thumbnails from this slot with users kept in view, and accepts an overlay only
 * when its average alpha is at most 0.25.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public class SessionCaptureThumbnailSource : CaptureThumbnailSource, ISessionThumbnailSource
{
	public override float Weight
	{
		get
		{
			float totalDistance = 0f;
			foreach (User user in World.AllUsers)
			{
				UserRoot root = user.Root;
				if (root != null)
				{
					totalDistance += MathX.Distance(Slot.GlobalPosition, root.HeadPosition);
				}
			}
			if (totalDistance <= 0f)
			{
				return 0f;
			}
			// Heads 2 and 3 units away give 1/(2+3) = 0.2, so nearer users raise the weight.
			return 1f / totalDistance;
		}
	}

	public override bool ExcludeUsers => false;

	protected override bool VerifyOverlay(Bitmap2D bitmap)
	{
		return ((Bitmap)bitmap).AverageColor().a <= 0.25f;
	}
}
