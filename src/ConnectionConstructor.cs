/*
 * Pairs a network manager and target URI with a factory delegate, so a connection is built only
 * when CreateConnection invokes that factory.
 */
namespace FenrefenEngine;

using System;

public readonly struct ConnectionConstructor
{
	public readonly INetworkManager manager;
	public readonly Uri uri;
	public readonly Func<IConnection> constructor;

	public ConnectionConstructor(INetworkManager manager, Uri uri, Func<IConnection> constructor)
	{
		this.manager = manager;
		this.uri = uri;
		this.constructor = constructor;
	}

	public IConnection CreateConnection()
	{
		return this.constructor();
	}
}
