/*
 * Delegate receiving one SyncPlayback instance.
 */
namespace FenrefenEngine
{
	public delegate void SyncPlaybackEvent(SyncPlayback playback);
}
