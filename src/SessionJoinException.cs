using System;

namespace FenrefenEngine
{
	/// <summary>
	/// Exception thrown during the session join process. Typically holds additional information about the reason.
	/// </summary>
	public class SessionJoinException : Exception
	{
		/// <summary>
		/// Reason for failure
		/// </summary>
		public World.FailReason FailReason { get; private set; }

		/// <summary>
		/// Status message that can be shown to the user
		/// </summary>
		public string StatusMessage { get; private set; }

		/// <summary>
		/// statusMessage is a locale key shown to the user; fullMessage is the detailed exception
		/// text.
		/// </summary>
		public SessionJoinException(World.FailReason failReason, string statusMessage, string fullMessage) : base(fullMessage)
		{
			FailReason = failReason;
			StatusMessage = statusMessage;
		}
	}
}
