using System;

namespace FenrefenEngine
{
	/// <summary>
	/// Exception that's thrown when a join is rejected. Holds the reason for the rejection, which the
	/// joining user gets presented.
	/// </summary>
	public class SessionRejectJoinException : Exception
	{
		/// <summary>
		/// Reason for the join rejection. Holds the reason for the rejection, which the
		/// joining user gets presented.
		/// </summary>
		public string RejectReason { get; private set; }

		/// <summary>
		/// Triggers a temporary ban on the joining user (their session ID will be banned on the host,
		/// can still try joining through a different connection)
		/// </summary>
		public bool TempBan { get; private set; }

		/// <summary>
		/// Creates a new instance of a reject exception
		/// </summary>
		public SessionRejectJoinException(string reason, string description, bool tempBan = false, Exception innerException = null) : base(description, innerException)
		{
			RejectReason = reason;
			// When true, the host bans the joiner's session ID for a while, though the same user
			// may still join over another connection.
			TempBan = tempBan;
		}
	}
}
