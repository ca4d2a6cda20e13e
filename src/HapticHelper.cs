/*
 * Vibration helpers for slots. Each one looks up an IVibrationDeviceComponent through the slot's
 * parents and vibrates it for a time based on the device's short, medium or long interval. They
 * return whether a device was found, and when none is found they do nothing and return false.
 */
using Elements.Core;

namespace FenrefenEngine
{
    public static class HapticHelper
    {
        public static IVibrationDeviceComponent TryFindVibrationDevice(this Slot slot)
        {
            // A null slot yields null here, so every helper below also returns false for a null
            // slot.
            return slot?.GetComponentInParents<IVibrationDeviceComponent>(null, true, false);
        }

        public static bool TryVibrateShort(this Slot slot, double relativeTime = 1.0)
        {
            IVibrationDeviceComponent deviceComponent = slot.TryFindVibrationDevice();
            // relativeTime scales the interval: an interval of 0.1 with relativeTime 2 vibrates
            // for 0.2.
            deviceComponent?.Vibrate(deviceComponent.ShortInterval * relativeTime);
            return deviceComponent != null;
        }

        public static bool TryVibrateMedium(this Slot slot, double relativeTime = 1.0)
        {
            IVibrationDeviceComponent deviceComponent = slot.TryFindVibrationDevice();
            deviceComponent?.Vibrate(deviceComponent.MediumInterval * relativeTime);
            return deviceComponent != null;
        }

        public static bool TryVibrateLong(this Slot slot, double relativeTime = 1.0)
        {
            IVibrationDeviceComponent deviceComponent = slot.TryFindVibrationDevice();
            deviceComponent?.Vibrate(deviceComponent.LongInterval * relativeTime);
            return deviceComponent != null;
        }

        public static bool TryVibrateRelative(this Slot slot, float relativeIntensity)
        {
            IVibrationDeviceComponent deviceComponent = slot.TryFindVibrationDevice();
            // 0 gives ShortInterval, 1 gives LongInterval and 0.5 their midpoint. Because the lerp
            // is unclamped, 2 gives LongInterval plus the gap between the two.
            deviceComponent?.Vibrate(MathX.LerpUnclamped(deviceComponent.ShortInterval, deviceComponent.LongInterval, relativeIntensity));
            return deviceComponent != null;
        }

        public static bool TryVibrate(this Slot slot, VibratePreset preset)
        {
            // Presets use the default scale of 1. An unknown preset returns false without
            // searching for a device.
            switch (preset)
            {
                case VibratePreset.Short:
                    return slot.TryVibrateShort();
                case VibratePreset.Medium:
                    return slot.TryVibrateMedium();
                case VibratePreset.Long:
                    return slot.TryVibrateLong();
                default:
                    return false;
            }
        }

        public static bool TryVibrate(this Slot slot, double time)
        {
            IVibrationDeviceComponent deviceComponent = slot.TryFindVibrationDevice();
            // The time is passed to the device as given, with no scaling.
            deviceComponent?.Vibrate(time);
            return deviceComponent != null;
        }
    }
}
