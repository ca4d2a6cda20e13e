/*
 * Data-model enum of seven playback actions; None, value zero, is the default.
 */
using Elements.Data;
using FenrefenEngine;

namespace FenrefenEngine
{
	[DataModelType]
	public enum PlaybackAction
	{
		None,
		Play,
		Resume,
		Pause,
		Stop,
		ToggleResumePause,
		TogglePlayStop
	}
}
