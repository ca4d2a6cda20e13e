using System;

namespace FenrefenEngine;

/// <summary>
/// A video player set up in one step: between BeginInit and EndInit its video is chosen
/// (SetupURIs) and its playback started (InitFinished), and the video loads once EndInit closed
/// the setup. Texture providers show what it plays through their VideoTexture reference.
/// </summary>
[Category(new string[] { "Media" })]
public class VideoPlayerInterface : VideoTextureProvider
{
	private bool _initializing;

	public void BeginInit()
	{
		_initializing = true;
	}

	public void SetupURIs(Uri uri)
	{
		URL.Value = uri;
	}

	public void InitFinished()
	{
		Play();
	}

	public void EndInit()
	{
		_initializing = false;
		MarkChangeDirty();
	}

	/// <summary>
	/// Nothing loads while the setup is open.
	/// </summary>
	protected override void UpdateAsset()
	{
		if (!_initializing)
		{
			base.UpdateAsset();
		}
	}
}
