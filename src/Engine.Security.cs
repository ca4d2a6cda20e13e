namespace FenrefenEngine;

public partial class Engine
{
	private HostAccessManager security;

	/// <summary>
	/// Decides which hosts the engine's components may connect to.
	/// </summary>
	public HostAccessManager Security => security ??= new HostAccessManager(this);
}
