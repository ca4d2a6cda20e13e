namespace FenrefenEngine;

public abstract partial class Component
{
	/// <summary>
	/// A component that may only run in the userspace world; elsewhere it destroys itself when it
	/// starts.
	/// </summary>
	public virtual bool UserspaceOnly => false;
}
