using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public static class WorldThumbnailHelper
{
	public static Task<Bitmap2D> CaptureThumbnail<T>(this World world, int2 size, bool excludeUsers) where T : class, IWorldSessionThumbnailSource
	{
		// Candidates must have a thumbnail, be enabled and sit on an active slot, and each is
		// ranked by its Weight.
		return world.Coroutines.StartTask(async () => await world.RenderManager.ThumbnailProvider.RequestThumbnail<T>(new ThumbnailInfo(size), excludeUsers, (T s) => (!s.HasThumbnail || !s.Enabled || !s.Slot.ActiveSelf) ? false : true, (T c) => ((IWorldSessionThumbnailSource)c).Weight).ConfigureAwait(continueOnCapturedContext: false));
	}
}
