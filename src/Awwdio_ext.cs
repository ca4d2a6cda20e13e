/*
 * Declares a network connection contract with its open state, failure reason and addresses, and
 * the delegates it uses to report connection changes and incoming raw message data.
 */
using System;
using System.Net;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Takes a Steamworks connection handle rather than an IConnection.
/// </summary>
public delegate void ConnectionFailureHandler(Steamworks.HSteamNetConnection connection);
public delegate void ConnectionEvent(IConnection connection);
public delegate void DataEvent(RawInMessage rawMessage);

public interface IConnection : IDisposable
{
	bool IsOpen { get; }

	string FailReason { get; }

	IPAddress IP { get; }

	Uri Address { get; }

	string Identifier { get; }

	/// <summary>
	/// Status text comes back through the callback as localized strings.
	/// </summary>
	void Connect(Action<LocaleString> statusCallback);

	void Close();

	event DataEvent NewData;

	event StatsEvent StatsUpdated;

	event ConnectionEvent Connected;

	event ConnectionEvent ConnectionFailed;

	event ConnectionEvent Closed;
}
