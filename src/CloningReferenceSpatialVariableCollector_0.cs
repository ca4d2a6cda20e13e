namespace FenrefenEngine;

/// <summary>
/// Settings shared by the cloning collectors of every component type: which variable they sample,
/// how and where they clone what they find.
/// </summary>
public abstract class CloningReferenceSpatialVariableCollector : Component
{
	public enum CloneMode
	{
		/// <summary>
		/// Clones only the sampled component (with the blend driver that drives it).
		/// </summary>
		Component,

		/// <summary>
		/// Clones the sampled component's whole slot.
		/// </summary>
		Slot
	}

	public readonly Sync<string> VariableName;

	public readonly Sync<CloneMode> Mode;

	/// <summary>
	/// Where the clones go; the collector's own slot when empty.
	/// </summary>
	public readonly SyncRef<Slot> CloneParent;

	/// <summary>
	/// Clones exist only for the local user.
	/// </summary>
	public readonly Sync<bool> MakeClonesLocal;
}
