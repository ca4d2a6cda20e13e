using System;

namespace FenrefenEngine;

public partial class Slot
{
	/// <summary>
	/// The first component of the type (a class, or an interface it implements) here or in the
	/// parents.
	/// </summary>
	public Component GetComponentInParents(Type type, bool includeSelf = true, bool excludeDisabled = false)
	{
		return GetComponentInParents((Component c) => type.IsInstanceOfType(c), includeSelf, excludeDisabled);
	}

	/// <summary>
	/// The first component of the type (a class, or an interface it implements) here or in the
	/// children.
	/// </summary>
	public Component GetComponentInChildren(Type type, bool includeLocal = false, bool excludeDisabled = false)
	{
		return GetComponentInChildren((Component c) => type.IsInstanceOfType(c), includeLocal, excludeDisabled);
	}
}
