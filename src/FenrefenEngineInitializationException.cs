using System;

namespace FenrefenEngine;

/// <summary>
/// The engine can't start; the message says why, and the wiki page tells the user what to do.
/// </summary>
public class FenrefenEngineInitializationException : Exception
{
	/// <summary>
	/// The wiki page (and section after '#') that covers this failure.
	/// </summary>
	public string WikiPage { get; private set; }

	public FenrefenEngineInitializationException(string message, string wikiPage)
		: base(message)
	{
		WikiPage = wikiPage;
	}
}
