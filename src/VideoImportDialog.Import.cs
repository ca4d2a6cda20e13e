namespace FenrefenEngine;

public partial class VideoImportDialog
{
	/// <summary>
	/// Imports the videos as the presets chose: the type, the stereo layout and the depth preset.
	/// </summary>
	private void RunImport()
	{
		VideoType type = _videoType.Value;
		StereoLayout layout = _stereoLayout.Value;
		DepthPreset depth = _depthPreset.Value;
		ImportPaths((slot, item) => ImportAsync(slot, item, type, layout, depth));
	}
}
