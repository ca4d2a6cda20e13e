/*
 * Wraps one received byte range with its sender, UTC receive time and an extra object, and hands
 * itself to a supplied callback when disposed.
 */
using System;

namespace FenrefenEngine;

public class RawInMessage : IDisposable
{
	public IConnection Sender { get; private set; }

	public byte[] Data { get; private set; }

	public int Offset { get; private set; }

	public int Size { get; private set; }

	public DateTime ReceiveTime { get; private set; }

	public object ExtraData { get; private set; }

	private Action<RawInMessage>? _dipose;

	/// <summary>
	/// ReceiveTime is stamped here with DateTime.UtcNow, so it records when this object was built.
	/// </summary>
	public RawInMessage(IConnection sender, byte[] data, int offset, int size, Action<RawInMessage> dispose, object extraData)
    {
        Sender = sender;
        Data = data;
        Offset = offset;
        Size = size;
        ReceiveTime = DateTime.UtcNow;
        ExtraData = extraData;
        _dipose = dispose;
    }

	/// <summary>
	/// The callback runs before the fields are cleared, so it still sees Data and ExtraData.
	/// Afterwards Size is -1 and Offset is int.MaxValue. A second Dispose skips the callback
	/// because the field has been set to null.
	/// </summary>
	public void Dispose()
    {
        GC.SuppressFinalize(this);
        _dipose?.Invoke(this);
        Data = null;
        Offset = int.MaxValue;
        Size = -1;
        Sender = null;
        ExtraData = null;
        _dipose = null;
    }

	public override string ToString()
    {
        return $"RawIn, Size: {Size}, ReceiveTime: {ReceiveTime}, Sender: {Sender}";
    }
}
