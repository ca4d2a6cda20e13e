/*
 * Looks up an audio input device index from a name in the userspace world and stores it in a
 * synced field.
 */
namespace FenrefenEngine
{
    [Category(["Audio/Utility"])]
    public class AudioDeviceIndexFinder : Component
    {
        public readonly Sync<int> DeviceIndex;
        public readonly Sync<string> DeviceName;
        public readonly Sync<bool> CaseSensitive;
        public readonly Sync<bool> AllowPartialMatch;

        protected override void OnAwake()
        {
            base.OnAwake();
            // Partial name matching is on by default once the component wakes.
            AllowPartialMatch.Value = true;
        }

        protected override void OnChanges()
        {
            // Only instances in the userspace world resolve the index; elsewhere DeviceIndex keeps
            // its current value.
            if (World != Userspace.UserspaceWorld)
                return;

            DeviceIndex.Value = AudioSystem.FindAudioInputIndex(World, DeviceName.Value, CaseSensitive.Value, AllowPartialMatch.Value);
        }
    }
}
