/*
 * Scales a float by the linked SpatialBlend value, or by 1 when nothing is linked, and yields 0
 * when the linked Spatialize is false; for example, 0.8 with a blend of 0.5 gives 0.4.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class LegacyAudioOutputDopplerAdapter : FieldAdapter<float>
{
	public readonly RelayRef<IField<float>> SpatialBlend;

	public readonly RelayRef<IField<bool>> Spatialize;

	protected override float Convert(float value)
	{
		if (Spatialize.Target?.Value == false)
		{
			return 0f;
		}
		float spatialBlend = SpatialBlend.Target?.Value ?? 1f;
		return value * spatialBlend;
	}
}
