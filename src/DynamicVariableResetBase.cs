using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Writes <see cref="ResetVariableValue"/> to the dynamic variable named by VariableName (a
/// "Space/Name" path, found from this slot) when the slot is loaded with its world, duplicated, or
/// pasted (loaded as an object into a world), as the three flags enable.
/// </summary>
public abstract class DynamicVariableResetBase<T> : Component
{
	public readonly Sync<string> VariableName;

	public readonly Sync<bool> ResetOnLoad;

	public readonly Sync<bool> ResetOnDuplicate;

	public readonly Sync<bool> ResetOnPaste;

	protected abstract T ResetVariableValue { get; }

	/// <summary>
	/// Writes the reset value to the variable; the result tells whether a variable took it.
	/// </summary>
	public DynamicVariableWriteResult ResetVariable()
	{
		return base.Slot.WriteDynamicVariable(VariableName.Value, ResetVariableValue);
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// A world load has the world as its root, a paste the slot the object goes into; a
		// duplicate loads with no root and resets in OnDuplicate.
		IWorldElement root = control.LoadRoot;
		if (root == null)
		{
			return;
		}
		// The flags are read once the members have loaded, after the variables link (offset 0).
		control.OnLoaded(this, delegate
		{
			if (root is World ? ResetOnLoad.Value : ResetOnPaste.Value)
			{
				ResetVariable();
			}
		}, 1);
	}

	protected override void OnDuplicate()
	{
		base.OnDuplicate();
		if (ResetOnDuplicate.Value)
		{
			// The copied variables link in the same pass, maybe after this one: reset once they have.
			RunSynchronously(delegate
			{
				ResetVariable();
			});
		}
	}
}
