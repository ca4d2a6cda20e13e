namespace FenrefenEngine;

public partial class ButtonPlaybackSeeker
{
	/// <summary>
	/// Moves the playback to the point of the press along the button: left to right (bottom to top
	/// when Vertical) runs from the start of the clip to its end.
	/// </summary>
	private void Seek(ButtonEventData eventData)
	{
		IPlayable playback = Playback.Target;
		if (playback != null)
		{
			playback.NormalizedPosition = Vertical.Value ? eventData.normalizedPressPoint.y : eventData.normalizedPressPoint.x;
		}
	}
}
