using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine
{
	/// <summary>
	/// Listener used by a session to receive new connections (and messages)
	/// </summary>
	public class SessionListener : IDisposable
	{
		/// <summary>
		/// <see cref="SessionConnectionManager"/> that owns this listener
		/// </summary>
		public SessionConnectionManager Connections { get; private set; }

		/// <summary>
		/// <see cref="World"/> that owns this listener
		/// </summary>
		public World World => Connections?.World;

		/// <summary>
		/// <see cref="NetworkManager"/> of the session that owns this listener
		/// </summary>
		public NetworkManager Network => Connections?.Network;

		/// <summary>
		/// <see cref="Session"/> that owns this listener
		/// </summary>
		public Session Session => Connections?.Session;

		/// <summary>
		/// <see cref="SessionMessageManager"/> of the session that owns this listener
		/// </summary>
		public SessionMessageManager Messages => Session?.Messages;

		/// <summary>
		/// Null until Start runs and again after Dispose; Start uses this to detect that it has
		/// already run.
		/// </summary>
		List<IListener> _listeners;

		/// <summary>
		/// The list of network listeners that this <see cref="SessionListener"/> manages
		/// </summary>
		public IReadOnlyList<IListener> Listeners => _listeners;

		/// <summary>
		/// Creates a new listener for the session
		/// </summary>
		/// <param name="connectionManager"><see cref="SessionConnectionManager"/> that owns this listener</param>
		public SessionListener(SessionConnectionManager connectionManager)
		{
			Connections = connectionManager;
		}

		/// <summary>
		/// Starts the listener
		/// </summary>
		/// <param name="ports">A dictionary of local IP's to default port values to use for each. Use null for a default collection of IP's and ports</param>
		/// <returns>True if the listener has been started and is usable</returns>
		/// <exception cref="InvalidOperationException">Thrown when an attempt to initiate an already-running listener runs</exception>
		public bool Start(Dictionary<string, ushort> ports = null)
		{
			// Start is single-use even after Dispose, because Dispose resets this field to null.
			if (_listeners != null)
				throw new InvalidOperationException("Listener has already been started");

			_listeners = Network.RequestAllListeners(ports, World);
			// No listener could be opened; the empty list stays assigned, so Start cannot be
			// called again.
			if (_listeners.Count == 0)
				return false;

			foreach (var listener in _listeners)
			{
				listener.NewData += OnNewData;
				listener.StatsUpdated += OnStatsUpdated;
			}

			return true;
		}

		private void OnStatsUpdated(IConnection connection, Action<User> setStats)
		{
			this.Connections.OnStatsUpdated(connection, setStats);
		}

		private void OnNewData(RawInMessage rawMessage)
		{
			this.Messages.Incoming.EnqueueReceivedMessage(rawMessage);
		}

		/// <summary>
		/// Closes all the listeners
		/// </summary>
		public void Dispose()
		{
			// Dispose may be called more than once, or before Start.
			if (_listeners == null)
				return;

			foreach (var listener in _listeners)
			{
				listener.Close();
			}
			_listeners = null;
		}
	}
}
