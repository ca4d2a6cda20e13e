namespace FenrefenEngine;

/// <summary>
/// The plain audio player spawned when no other is chosen: the clip from its URL, a player that
/// starts it once, and an output that plays it where the slot is.
/// </summary>
[Category(new string[] { "Audio" })]
public class LegacyAudioPlayer : Component
{
	protected override void OnAttach()
	{
		base.OnAttach();
		StaticAudioClip clip = Slot.AttachComponent<StaticAudioClip>();
		AudioClipPlayer player = Slot.AttachComponent<AudioClipPlayer>();
		player.Clip.Target = clip;
		player.Play();
		Slot.AttachComponent<AudioOutput>().Source.Target = player;
		AudioPlayerInterface entity = Slot.AttachComponent<AudioPlayerInterface>();
		entity.ItemName.Target = Slot.Name_Field;
		entity.URL.Target = clip.URL;
	}
}
