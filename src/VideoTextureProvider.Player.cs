namespace FenrefenEngine;

public partial class VideoTextureProvider
{
	/// <summary>
	/// The video another provider plays (a video player): when set, this provider shows that
	/// video in place of its own URL's.
	/// </summary>
	public readonly AssetRef<VideoTexture> VideoTexture;

	private VideoTexture _relayed;

	/// <summary>
	/// Hands on the played video's news to the listeners: created for a new video, updated for the
	/// same one (as when it became ready), removed when it is gone.
	/// </summary>
	private void RelayVideo()
	{
		VideoTexture video = VideoTexture.Asset;
		if (video == null)
		{
			if (_relayed != null)
			{
				_relayed = null;
				AssetRemoved();
			}
			return;
		}
		bool created = video != _relayed;
		_relayed = video;
		if (created)
		{
			AssetCreated();
		}
		else
		{
			AssetUpdated();
		}
	}
}
