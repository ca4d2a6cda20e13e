using Elements.Core;

namespace FenrefenEngine;

public static partial class AudioWaveformTextureExtensions
{
	/// <summary>
	/// Gets the AudioWaveformTexture of this clip with these colors from the clip's slot, adding one
	/// if there is none yet.
	/// </summary>
	public static AudioWaveformTexture GetWaveformTexture(this IAssetProvider<AudioClip> clip, colorX foreground, colorX background)
	{
		bool attached;
		AudioWaveformTexture texture = clip.FindNearestParent<Slot>().GetComponentOrAttach(out attached, (AudioWaveformTexture t) => t.Clip.Target == clip && t.ForegroundColor.Value == foreground && t.BackgroundColor.Value == background);
		if (attached)
		{
			texture.Clip.Target = clip;
			texture.ForegroundColor.Value = foreground;
			texture.BackgroundColor.Value = background;
		}
		return texture;
	}
}
