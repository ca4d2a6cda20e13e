namespace FenrefenEngine;

/// <summary>
/// The world's record of released drives, which the session's sync loop corrects.
/// </summary>
public partial class World
{
	private LinkManager linkManager;

	public LinkManager LinkManager => linkManager ??= new LinkManager();
}
