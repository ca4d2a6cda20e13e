/*
 * Passes true through unchanged; a false input becomes the linked Spatialize value, or false when
 * nothing is linked.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class LegacyAudioOutputIgnoreReverbAdapter : FieldAdapter<bool>
{
	public readonly RelayRef<IField<bool>> Spatialize;

	protected override bool Convert(bool value)
	{
		if (!value)
		{
			return Spatialize.Target?.Value ?? false;
		}
		return true;
	}
}
