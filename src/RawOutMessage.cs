/*
 * Holds an outgoing payload bound for a list of targets and disposes itself once every planned
 * transmission reports completion. It uses a count that is set once and then decremented
 * atomically.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace FenrefenEngine;

public class RawOutMessage : IDisposable
{
	public List<IConnection> Targets { get; private set; }

	public MemoryStream Data;

	public bool Background;

	public bool UseReliable;

	/// <summary>
	/// -1 means the count has not been set yet; 0 means every transmission has finished.
	/// </summary>
	private volatile int transmissionCount = -1;

	public RawOutMessage()
    {
        Targets = new List<IConnection>();
    }

	/// <summary>
	/// Only one call is allowed; any value at 0 or above, including after counting down to 0, makes
	/// this throw.
	/// </summary>
	public void SetTransmissionCount(int count)
    {
        if (transmissionCount >= 0)
        {
            throw new InvalidOperationException("Transmission count was already set!");
        }
        transmissionCount = count;
    }

	public void TransmissionFinished()
    {
        if (transmissionCount <= 0)
        {
            throw new InvalidOperationException("Transmission count wasn't initialized or already reached zero!");
        }
        // Interlocked keeps concurrent finishers from losing a decrement. With a count of 3, only
        // the third call reaches 0 and disposes.
        if (Interlocked.Decrement(ref transmissionCount) == 0)
        {
            Dispose();
        }
    }

	public void Dispose()
    {
        // Calling Dispose directly on a message whose count was never set (-1) throws here.
        if (transmissionCount != 0)
        {
            throw new Exception("Transmission count doesn't equal zero, cannot dispose!");
        }
        Data.Dispose();
        Data = null;
        Targets = null;
    }

	public override string ToString()
    {
        return $"RawOut. Length: {Data?.Length ?? (-1)}, Background: {Background}, Reliable: {UseReliable}";
    }
}
