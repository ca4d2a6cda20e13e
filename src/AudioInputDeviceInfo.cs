/*
 * Each update in the userspace world, looks up one audio input device by index and publishes its
 * localized name, whether it is the app or system default, and its input type.
 */
using Awwdio;
using Elements.Data;
using System;
using System.Linq;

namespace FenrefenEngine;

[Category(new string[] { "Audio/Utility" })]
[OldTypeName("FenrefenEngine.AudioDeviceInfo", null)]
public class AudioInputDeviceInfo : Component
    {
        public readonly Sync<int> DeviceIndex;
        public readonly Sync<string> DeviceName;
        [OldNameHash(-7021461940042457179L)]
        public readonly Sync<bool> IsAppDefault;
        public readonly Sync<bool> IsSystemDefault;
        public readonly Sync<AudioInputType> DeviceType;

        protected override void OnCommonUpdate()
        {
            // In any other world the fields are left unchanged.
            if (this.World != Userspace.UserspaceWorld)
            {
                return;
            }

            int index = DeviceIndex.Value;
			AudioInput input;
            // A negative index picks the app default input, so IsAppDefault is then always true.
            // An index past the end of the list gives null, which yields a name localized from
            // null, system default false and type Unknown.
            if (index < 0)
            {
                input = AudioSystem.DefaultAudioInput;
            }
            else if (index >= AudioSystem.AudioInputs.Count)
            {
                input = null;
            }
            else
            {
                input = AudioSystem.AudioInputs[index];
            }

            // Device name
            DeviceName.Value = LocaleHelper.GetLocalized(this, input?.Name);

            // App Default
            IsAppDefault.Value = input == AudioSystem.DefaultAudioInput;

            // System Default
            IsSystemDefault.Value = input?.IsSystemDefault ?? false;

            // Device Type
            DeviceType.Value = input?.InputType ?? AudioInputType.Unknown;
        }
    }
