using System;

namespace FenrefenEngine;

/// <summary>
/// Gets name of the device, if the device does not exist, it will return 
/// null, meaning the same as if the device had null assigned.
/// </summary>
[Category("Audio/Utility")]
public class AudioOutputDeviceInfo : Component
{
    /// <summary>
    /// The device that we want information about. 
    /// 
    /// Set to -1 to get the default device.
    /// </summary>
    public readonly Sync<int> DeviceIndex;
 
    /// <summary>
    /// The name of the device.
    /// </summary>
    public readonly Sync<string> DeviceName;
    
    protected override void OnCommonUpdate()
    {
        // Outside the userspace world nothing is written, so DeviceName keeps its previous value.
        if (World != Userspace.UserspaceWorld) return;

        var deviceIdx = this.DeviceIndex.Value;
        
        AudioOutputDriver? device;
        // Any negative index, not only -1, selects the default output.
        if (deviceIdx < 0)
        {
            device = this.AudioSystem.DefaultAudioOutput;
        }
        else if (deviceIdx >= this.AudioSystem.AudioOutputs.Count)
        {
            // An index past the last device gives a null name instead of failing.
            device = null;
        }
        else
        {
            device = this.AudioSystem.AudioOutputs[deviceIdx];
        }
        
        // Rewritten on every update.
        this.DeviceName.Value = device?.Name;
    }
}
