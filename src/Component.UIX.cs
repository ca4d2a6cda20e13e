namespace FenrefenEngine;

public abstract partial class Component
{
	/// <summary>
	/// A component that may only run in the userspace world; elsewhere it destroys itself when it
	/// starts.
	/// </summary>
	public virtual bool UserspaceOnly => false;

	/// <summary>
	/// Whether the component's world is a userspace world: the one of the current userspace, or
	/// one that holds a Userspace (where several engines run in one process).
	/// </summary>
	internal bool IsInUserspaceWorld => World.IsUserspace() || World.RootSlot.GetComponentInChildren<Userspace>() != null;
}
