using System;

namespace FenrefenEngine;

/// <summary>
/// The thumbnail of the session as the user's machine sees it, published for the session listing.
/// </summary>
public partial class User
{
	public readonly Sync<Uri> ThumbnailUrl;

	public void UpdateThumbnail(Uri url)
	{
		ThumbnailUrl.Value = url;
	}
}
