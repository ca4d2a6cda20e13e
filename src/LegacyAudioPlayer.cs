namespace FenrefenEngine;

/// <summary>
/// The plain audio player spawned when no other is chosen: the clip from its URL, a player that
/// starts it once it has loaded, and an output that plays it where the slot is.
/// </summary>
[Category(new string[] { "Audio" })]
public class LegacyAudioPlayer : Component
{
	protected readonly SyncRef<AudioClipPlayer> _player;

	/// <summary>
	/// Set only on the machine that built the player, so the clip is started once.
	/// </summary>
	private bool _playOnLoad;

	protected override void OnAttach()
	{
		base.OnAttach();
		StaticAudioClip clip = Slot.AttachComponent<StaticAudioClip>();
		AudioClipPlayer player = Slot.AttachComponent<AudioClipPlayer>();
		player.Clip.Target = clip;
		_player.Target = player;
		_playOnLoad = true;
		Slot.AttachComponent<AudioOutput>().Source.Target = player;
		AudioPlayerInterface entity = Slot.AttachComponent<AudioPlayerInterface>();
		entity.ItemName.Target = Slot.Name_Field;
		entity.URL.Target = clip.URL;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		AudioClipPlayer player = _player.Target;
		if (_playOnLoad && player != null && player.Clip.IsAssetAvailable)
		{
			_playOnLoad = false;
			player.Play();
		}
	}
}
