/*
 * Captures world thumbnails at a fixed weight of 1, excluding users from the capture unless
 * ExcludeUsersInCapture is cleared.
 */
namespace FenrefenEngine;

public class WorldCaptureThumbnailSource : CaptureThumbnailSource, IWorldThumbnailSource, IWorldSessionThumbnailSource
{
	public readonly Sync<bool> ExcludeUsersInCapture;

	public override float Weight => 1f;

	public override bool ExcludeUsers => ExcludeUsersInCapture.Value;

	protected override void OnAwake()
	{
		base.OnAwake();
		ExcludeUsersInCapture.Value = true;
	}
}
