using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public static class WorldThumbnailHelper
{
	public static Task<Bitmap2D> CaptureThumbnail<T>(this World world, int2 size, bool excludeUsers) where T : class, IWorldSessionThumbnailSource
	{
		// Candidates must have a thumbnail, be enabled and sit on an active slot, and each is
		// ranked by its Weight. With no candidate the world is captured from the local user's view.
		return world.Coroutines.StartTask(async () =>
		{
			T source = world.RootSlot.GetComponentsInChildren((T s) => s.HasThumbnail && s.Enabled && s.Slot.ActiveSelf).OrderByDescending((T c) => ((IWorldSessionThumbnailSource)c).Weight).FirstOrDefault();
			if (source != null)
			{
				return await source.GetThumbnail(size).ConfigureAwait(continueOnCapturedContext: false);
			}
			return await CaptureThumbnailSource.CaptureThumbnail(world, size, world.LocalUserViewPosition, world.LocalUserViewRotation, excludeUsers).ConfigureAwait(continueOnCapturedContext: false);
		});
	}
}
