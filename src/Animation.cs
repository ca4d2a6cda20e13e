/*
 * Loads an animation asset: LoadTargetVariant gathers the asset file, relays download progress and
 * passes the file path to LoadFromFile, which parses it into the AnimX held in Data. Unload clears
 * Data, and SetFromAnimX sets it without any file.
 */
using System;
using System.Buffers;
using System.IO;
using Elements.Assets;
using SkyFrost.Base;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public class Animation : Asset<AnimationVariantDescriptor>
{
	public AnimX Data { get; private set; }

	public void SetFromAnimX(AnimX data)
	{
		Data = data;
	}

	private void LoadFromFile(string file)
	{
		try
		{
			using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
			Data = new AnimX(stream);
		}
		catch (Exception e)
		{
			UniLog.Error($"Exception loading animation from {file}:\n{e}");
			// Data keeps its earlier value, since the assignment never ran.
			FailLoad("Exception loading animation.");
		}
	}

	public override void Unload()
	{
		Data = null;
	}

	protected override async Task LoadTargetVariant(AnimationVariantDescriptor variant)
	{
		var gatherResult = await AssetManager.GatherAsset(AssetURL).ConfigureAwait(continueOnCapturedContext: false);
		if (gatherResult.gatherJob != null)
		{
			// Progress is relayed only when gathering returned a job.
			gatherResult.gatherJob.ProgressUpdated += (float progress) => DownloadProgress = progress;
		}

		var assetFile = await gatherResult.GetFile().ConfigureAwait(continueOnCapturedContext: false);

		if (!File.Exists(assetFile))
		{
			FailLoad("Could not gather asset file");
			return;
		}

		LoadFromFile(assetFile);
	}
}
