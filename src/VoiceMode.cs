/*
 * Data-model enum of five voice modes, from Mute at zero through Broadcast at four.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum VoiceMode
	{
		Mute,
		Whisper,
		Normal,
		Shout,
		Broadcast
	}
}
