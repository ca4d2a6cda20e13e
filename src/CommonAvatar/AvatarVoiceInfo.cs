/*
 * Names the audio source carrying a user's voice for AvatarVoiceSourceAssigner.
 */
using System.ComponentModel;

namespace FenrefenEngine.CommonAvatar;
[Category("Users/Common Avatar System/Audio")]
public class AvatarVoiceInfo : UserRootComponent
{
    public readonly SyncRef<IWorldAudioDataSource> AudioSource;
}
