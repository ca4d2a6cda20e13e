/*
 * Exposes buffer sizing and transmit thresholds as synchronized values that override the base
 * stream's settings. ConfigureStream sets all four values and then activates the stream. After
 * initialization, changes to the maximum or recommended size refresh the buffer. The transmit
 * minimum and granularity are only read through their properties.
 */
using System;
namespace FenrefenEngine;

public abstract class RawBufferStream<T> : BufferStream<T> where T : struct, IConvertible
{
    protected readonly Sync<uint> _maxBufferSize;

    protected readonly Sync<uint> _recommendedSize;

    protected readonly Sync<uint> _minimumLengthToTransmit;

    protected readonly Sync<uint> _transmitGranularity;

    public override uint MaximumBufferSize => _maxBufferSize.Value;

    public override uint RecommendedBufferSize => _recommendedSize.Value;

    public override uint MinimumLengthToTransmit => _minimumLengthToTransmit.Value;

    public override uint TransmitGranularity => _transmitGranularity.Value;

    protected override void OnInit()
    {
        base.OnInit();
        // Only the two size fields are hooked, so changing the transmit minimum or granularity
        // does not trigger RefreshBuffer.
        _maxBufferSize.OnValueChange += BufferConfigurationChange;
        _recommendedSize.OnValueChange += BufferConfigurationChange;
    }

    private void BufferConfigurationChange(SyncField<uint> syncField)
    {
        RefreshBuffer();
    }

    public void ConfigureStream(uint minimumLengthToTransmit, uint transmitGranularity, uint recommendedSize = 4096u, uint maxSize = 10485760u)
    {
        _minimumLengthToTransmit.Value = minimumLengthToTransmit;
        _transmitGranularity.Value = transmitGranularity;
        _recommendedSize.Value = recommendedSize;
        _maxBufferSize.Value = maxSize;
        // Activation comes last, after every size and threshold has been set.
        Active = true;
    }
}
