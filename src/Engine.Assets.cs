namespace FenrefenEngine;

public partial class Engine
{
	private ISystemInfo systemInfo;

	/// <summary>
	/// The machine the engine runs on.
	/// </summary>
	public ISystemInfo SystemInfo => systemInfo ??= new StandaloneSystemInfo(this);
}
