/*
 * Lets one outgoing message be shared across count sends: each send calls TransmissionFinished,
 * and the message's own TransmissionFinished runs only on the call that brings the counter to
 * zero, for example the third call when count is 3.
 */
using System.Threading;

namespace FenrefenEngine;

public class QUIC_TransmissionData
{
	public readonly RawOutMessage message;

	public readonly byte[] data;

	public readonly int length;

	private int _remainingCount;

	public QUIC_TransmissionData(RawOutMessage message, int count, byte[] data, int length)
	{
		this.message = message;
		this.data = data;
		this.length = length;
		_remainingCount = count;
	}

	public void TransmissionFinished()
	{
		// Interlocked keeps the decrement atomic when sends finish on different threads.
		if (Interlocked.Decrement(ref _remainingCount) == 0)
		{
			message.TransmissionFinished();
		}
	}

	public override string ToString()
	{
		return $"Transmission data. Bytes: {length}, Remaining count: {_remainingCount}";
	}
}
