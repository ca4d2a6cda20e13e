using System;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public readonly partial struct ImportItem
{
	/// <summary>
	/// The address the item's asset loads from, or null when it has none: a file is imported into
	/// the local database and its local address handed back; an asset address is handed back as it
	/// is once the asset manager gathered it (at the given priority) into its cache, web addresses
	/// as they are, since the players stream them. Returns on the world's thread.
	/// </summary>
	public async Task<Uri> TryGetURI(DownloadPriority priority)
	{
		Uri uri = null;
		await default(ToBackground);
		if (filePath != null)
		{
			WaitForFile();
			uri = await Engine.Current.LocalDB.ImportLocalAssetAsync(filePath).ConfigureAwait(false);
		}
		else if (assetUri != null)
		{
			uri = assetUri;
			AssetManager assets = Engine.Current.AssetManager;
			if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps && assets.IsSupportedScheme(uri)
				&& await assets.GatherAssetFile(uri, priority == DownloadPriority.High ? 100f : 0f).ConfigureAwait(false) == null)
			{
				uri = null;
			}
		}
		await default(ToWorld);
		return uri;
	}

	/// <summary>
	/// Plays the source's audio where the item was spawned: an audio output on the source's slot,
	/// spatialized, in the multimedia group. The importers name the kind of source ("generic");
	/// every kind is spatialized alike.
	/// </summary>
	public void ProcessSpatialization<S>(S source, string kind) where S : Component, IWorldAudioDataSource
	{
		AudioOutput output = source.Slot.AttachComponent<AudioOutput>();
		output.Source.Target = source;
		output.AudioTypeGroup.Value = AudioTypeGroup.Multimedia;
	}
}
