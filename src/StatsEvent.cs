/*
 * Delegate receiving a connection and a callback that accepts a User.
 */
using System;

namespace FenrefenEngine
{
	public delegate void StatsEvent(IConnection connection, Action<User> setStats);
}
