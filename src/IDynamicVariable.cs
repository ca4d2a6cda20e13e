namespace FenrefenEngine;

/// <summary>
/// Interface for all dynamic variables, including write-only variables. Implemented by <see cref="T:FenrefenEngine.DynamicVariable`1" />
/// </summary>
public interface IDynamicVariable : IWorldElement
{
	/// <summary>
	/// Variable name
	/// </summary>
	string VariableName { get; }

	/// <summary>
	/// Returns nothing, unlike UpdateLinking, which returns a bool.
	/// </summary>
	void MarkSpaceDirty();

	/// <summary>
	/// Forces an update on all the places where this variable is linked to.
	/// </summary>
	bool UpdateLinking();
}

/// <summary>
/// Interface for non-write-only variables. Implemented by <see cref="T:FenrefenEngine.DynamicVariable`1" /> and <see cref="T:FenrefenEngine.ReadOnlyDynamicVariable`1" />, but not by <see cref="T:FenrefenEngine.WriteOnlyDynamicVariable`1" />
/// </summary>
public interface IDynamicVariable<T> : IDynamicVariable, IWorldElement
{
	/// <summary>
	/// If true, linking a proxy to this variable by a different name using <see cref="T:FenrefenEngine.DynamicVariableBase`1" />
	/// will override this variable's name to match the proxy's name.
	/// </summary>
	bool AlwaysOverrideOnLink { get; }

	/// <summary>
	/// Value of this dynamic variable, can be read and written (depends on the variable type). Given the flexibility of Resonite,
	/// it is the most safe to manipulate dynamic variables using the <see cref="T:FenrefenEngine.IDynamicVariableSpace" />
	/// </summary>
	T DynamicValue { get; set; }

	/// <summary>
	/// True, if the variable is write-only, there's a separate boolean because of
	/// streaming variable, which receives value over the network, but cannot
	/// be written to locally, due to its ownership model
	/// (i.e. there can be multiple different sources of truth)
	/// </summary>
	bool IsWriteOnly { get; }
}
