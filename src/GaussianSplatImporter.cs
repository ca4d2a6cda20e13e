/*
 * Loads a PLY Gaussian splat in the background and saves it to the local asset store as spz or
 * frsplt. Back in world context, it attaches a StaticGaussianSplat pointing at the saved asset and
 * spawns it.
 */
#nullable enable
using Elements.Assets;
using Elements.Core;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

public static class GaussianSplatImporter
{
	public static async Task ImportSplatAsync(string file, Slot targetSlot, int3 scale, bool encodeAsSPZ, IProgressIndicator? progress = null)
	{
		await default(ToBackground);
		// Loading reports progress from 0 to 0.5, and saving reports from 0.5 to 1.
		GaussianCloud cloud = GaussianCloud.LoadFromPLY(file, progress?.Remap(0f, 0.5f));
		progress?.UpdateProgress(1f, "Importer.Splat.Progress.Importing".AsLocaleKey(), "Importer.Splat.Progress.EncodingData".AsLocaleKey());
		Uri savedUri = await targetSlot.Engine.LocalDB.SaveAssetAsync(cloud, encodeAsSPZ ? "spz" : "frsplt", progress?.Remap(0.5f, 1f));
		await default(ToWorld);
		StaticGaussianSplat comp = targetSlot.AttachComponent<StaticGaussianSplat>();
		comp.URL.Value = savedUri;
		UniversalImporter.SpawnGaussianSplat(targetSlot, comp, scale);
		progress?.ProgressDone("General.Done".AsLocaleKey());
	}
}
