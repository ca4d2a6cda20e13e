using System;

namespace FenrefenEngine
{
	/// <summary>
	/// Manages message encoding, decoding, compression, serialization, deserialization, sending and receiving for a session.
	/// </summary>
	public class SessionMessageManager : IDisposable
	{
		/// <summary>
		/// Session that owns this manager
		/// </summary>
		public Session Session { get; private set; }

		/// <summary>
		/// World of the session
		/// </summary>
		public World World => Session?.World;

		/// <summary>
		/// Engine instance of the session
		/// </summary>
		public Engine Engine => Session?.Engine;

		/// <summary>
		/// Manager for messages that are being received
		/// </summary>
		public SessionIncomingMessageManager Incoming { get; private set; }

		/// <summary>
		/// Manager for messages that are being send
		/// </summary>
		public SessionOutgoingMessageManager Outgoing { get; private set; }

		/// <summary>
		/// Creates a new message manager instance
		/// </summary>
		/// <param name="session">Session that owns this manager</param>
		public SessionMessageManager(Session session)
		{
			Session = session;
			// Both managers take this instance, so Session has to be set before they are built.
			Incoming = new SessionIncomingMessageManager(this);
			Outgoing = new SessionOutgoingMessageManager(this);
		}

		public void Dispose()
		{
			Incoming.Dispose();
			Outgoing.Dispose();
		}
	}
}
