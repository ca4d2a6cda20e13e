namespace FenrefenEngine;

public partial class ImageImportDialog
{
	/// <summary>
	/// Imports the images with the options the presets chose: as color lookup tables when the LUT
	/// flag is set, else as images with the chosen projection, layout and flags.
	/// </summary>
	private void RunImport()
	{
		ImageProjection projection = _projection.Value;
		StereoLayout layout = _layout.Value;
		bool screenshot = _screenshot.Value;
		bool pointFiltering = _pointFiltering.Value;
		bool uncompressed = _uncompressed.Value;
		bool alphaBleed = _alphaBleed.Value;
		if (_lut.Value)
		{
			ImportPaths((slot, item) => ImageImporter.ImportLUT(item, slot));
			return;
		}
		ImportPaths((slot, item) => ImageImporter.ImportImage(item, slot, addCollider: true, projection, layout,
			setupScreenshotMetadata: screenshot, pointFiltering: pointFiltering, uncompressed: uncompressed, alphaBleed: alphaBleed));
	}
}
