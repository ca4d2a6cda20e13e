/*
 * Mirrors the local user's controller inputs into per-property value streams. Callers ask for a
 * stream through a property, or through the World extensions, which go through the local user's
 * driver. The driver finds or creates a Device entry by device index, then a Driver entry by
 * property index, creating and configuring the stream the first time. Each common update, only on
 * the owning user's machine, sets every stream's Active flag when its device's active state
 * changes and, while the device is active, copies each property's current value into its stream.
 */
using System.Linq;
using Elements.Core;
namespace FenrefenEngine;

[DefaultUpdateOrder(-100_000)] // always wants to run before anything that could read any of its streams, unless we have stream order block
public class InputDeviceStreamDriver : UserComponent
{
    public const int UPDATE_PERIOD = 2;
    public const int UPDATE_PHASE  = 0;

    public readonly SyncList<Device> Devices;

    public ValueStream<bool> GetStream(Digital digital) => GetDevice(digital).GetStream(digital);
    public ValueStream<float> GetStream(Analog analog) => GetDevice(analog).GetStream(analog);
    public ValueStream<float2> GetStream(Analog2D analog2D) => GetDevice(analog2D).GetStream(analog2D);
    public ValueStream<float3> GetStream(Analog3D analog3D) => GetDevice(analog3D).GetStream(analog3D);

    /// <summary>
    /// Find-or-create by device index, so repeated requests for the same device share one entry and
    /// its drivers.
    /// </summary>
    private Device GetDevice(ControllerProperty property)
    {
        int deviceIndex = property.Device.DeviceIndex;
        var dev = Devices.FirstOrDefault(d => d.DeviceIndex.Value == deviceIndex);
        if (dev == null)
        {
            dev = Devices.Add();
            dev.DeviceIndex.Value = deviceIndex;
        }
        return dev;
    }

    protected override void OnCommonUpdate()
    {
        if (User != LocalUser)
        {
            return;
        }
        foreach (var device in Devices)
        {
            var dev = InputInterface.GetDevice(device.DeviceIndex);

            // Active is written only when the device's state changes; since LastActive starts
            // true, an inactive device switches all its streams off on the first update.
            if (dev.IsDeviceActive != device.LastActive)
            {
                device.LastActive = dev.IsDeviceActive;
                foreach (var driver in device.Digital_Drivers)
                {
                    driver.Stream.Target.Active = device.LastActive;
                }
                foreach (var driver in device.Analog_Drivers)
                {
                    driver.Stream.Target.Active = device.LastActive;
                }
                foreach (var driver in device.Analog2D_Drivers)
                {
                    driver.Stream.Target.Active = device.LastActive;
                }
                foreach (var driver in device.Analog3D_Drivers)
                {
                    driver.Stream.Target.Active = device.LastActive;
                }
            }

            // Streams of an inactive device keep their last values.
            if (!dev.IsDeviceActive)
            {
                continue;
            }

            foreach (var driver in device.Digital_Drivers)
            {
                // Digital inputs stream their Held state.
                driver.Stream.Target.Value = dev.GetProperty<Digital>(driver.PropertyIndex).Held;
            }
            foreach (var driver in device.Analog_Drivers)
            {
                driver.Stream.Target.Value = dev.GetProperty<Analog>(driver.PropertyIndex).Value;
            }
            foreach (var driver in device.Analog2D_Drivers)
            {
                driver.Stream.Target.Value = dev.GetProperty<Analog2D>(driver.PropertyIndex).Value;
            }
            foreach (var driver in device.Analog3D_Drivers)
            {
                driver.Stream.Target.Value = dev.GetProperty<Analog3D>(driver.PropertyIndex).Value;
            }
        }
    }

    public class Driver<T> : SyncObject
    {
        public readonly SyncRef<ValueStream<T>> Stream;
        public readonly Sync<int> PropertyIndex;
    }

    public class Device : SyncObject
    {
        public readonly Sync<int> DeviceIndex;

        public readonly SyncList<Driver<bool>> Digital_Drivers;
        public readonly SyncList<Driver<float>> Analog_Drivers;
        public readonly SyncList<Driver<float2>> Analog2D_Drivers;
        public readonly SyncList<Driver<float3>> Analog3D_Drivers;

        /// <summary>
        /// The owning user is found by walking up the parents, and new streams are created on that
        /// user.
        /// </summary>
        public User OwnerUser => this.FindNearestParent<User>();

        /// <summary>
        /// Plain field, not synced, so each instance tracks the change on its own.
        /// </summary>
        public bool LastActive = true;

        /// <summary>
        /// Find-or-create by property index; a new stream is named from the device index and
        /// property name, for example Input.1.&lt;name&gt; for device index 1.
        /// </summary>
        private ValueStream<T> GetStream<T>(SyncList<Driver<T>> drivers, ControllerProperty property, T minValue, T maxValue)
        {
            var driver = drivers.FirstOrDefault(d => d.PropertyIndex.Value == property.Index);
            if (driver == null)
            {
                var stream = OwnerUser.AddStream<ValueStream<T>>();
                stream.Name = $"Input.{DeviceIndex.Value}.{property.Name}";
                stream.Encoding = ValueEncoding.Quantized;

                // Only non-bool streams get interpolation and a full-frame range; bool streams
                // just take period and phase.
                if (typeof(T) != typeof(bool))
                {
                    var defaults = property.Quantization as IQuantizationDefaults<T>;
                    // Without quantization defaults, period 2 and phase 0 are used.
                    stream.SetUpdatePeriod(
                        defaults?.Period ?? (uint?)2u ?? 0u,
                        defaults?.Phase ?? (uint?)0u ?? 0u);
                    // Interpolation stays on unless the defaults explicitly turn it off, including
                    // when there are no defaults.
                    if (defaults?.Interpolate != false)
                    {
                        stream.SetInterpolation();
                    }
                    if (defaults != null)
                    {
                        stream.FullFrameBits = defaults.Bits;
                        stream.FullFrameMin = defaults.Min;
                        stream.FullFrameMax = defaults.Max;
                    }
                    else
                    {
                        // With no defaults, 10 bits span the caller's range, for example 0 to 1
                        // for Analog and -1 to 1 per axis for Analog2D and Analog3D.
                        stream.FullFrameBits = 10;
                        stream.FullFrameMin = minValue;
                        stream.FullFrameMax = maxValue;
                    }
                }
                else
                {
                    var defaults = property.Quantization as IQuantizationDefaults<bool>;
                    stream.SetUpdatePeriod(
                        defaults?.Period ?? (uint?)2u ?? 0u,
                        defaults?.Phase ?? (uint?)0u ?? 0u);
                }

                // Registering the driver makes later calls for this property index return the same
                // stream instead of adding another.
                driver = drivers.Add();
                driver.Stream.Target = stream;
                driver.PropertyIndex.Value = property.Index;
            }
            return driver.Stream.Target;
        }

        public ValueStream<bool> GetStream(Digital digital)
        {
            return GetStream(Digital_Drivers, digital, false, true);
        }

        public ValueStream<float> GetStream(Analog analog)
        {
            return GetStream(Analog_Drivers, analog, 0f, 1f);
        }

        public ValueStream<float2> GetStream(Analog2D analog2D)
        {
            return GetStream(Analog2D_Drivers, analog2D, -float2.One, float2.One);
        }

        public ValueStream<float3> GetStream(Analog3D analog3D)
        {
            return GetStream(Analog3D_Drivers, analog3D, -float3.One, float3.One);
        }
    }
}

public static class InputDeviceStreamDriverExtensions
{
    /// <summary>
    /// Attaches the driver to the user if it isn't there yet.
    /// </summary>
    public static InputDeviceStreamDriver GetInputDeviceStreamDriver(this User user)
    {
        return user.GetComponentOrAttach<InputDeviceStreamDriver>();
    }

    /// <summary>
    /// Always resolves through the world's local user, so the stream belongs to whoever runs this
    /// call.
    /// </summary>
    public static ValueStream<bool> GetStream(this Digital digital, World world)
    {
        return world.LocalUser.GetInputDeviceStreamDriver().GetStream(digital);
    }

    public static ValueStream<float> GetStream(this Analog analog, World world)
    {
        return world.LocalUser.GetInputDeviceStreamDriver().GetStream(analog);
    }

    public static ValueStream<float2> GetStream(this Analog2D analog2D, World world)
    {
        return world.LocalUser.GetInputDeviceStreamDriver().GetStream(analog2D);
    }

    public static ValueStream<float3> GetStream(this Analog3D analog3D, World world)
    {
        return world.LocalUser.GetInputDeviceStreamDriver().GetStream(analog3D);
    }
}
