/*
 * Declares a haptic source that reports intensity per sensation class, and a handler for raw byte
 * messages from a user.
 */
using Elements.Core;
using Elements.Data;
using System.Diagnostics.CodeAnalysis;

namespace FenrefenEngine;

public interface IDirectHapticSource : IWorldElement
{
	float GetIntensity(SensationClass sensation);
}

public interface IDirectNetworkMessageHandler : IWorldElement
{
	void Receive(User user, byte[] data);
}
