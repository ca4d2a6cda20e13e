using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// The data model assemblies the world's types come from, as the session's host listed them.
/// </summary>
public partial class TypeManager
{
	private List<AssemblyTypeRegistry> assemblies;

	/// <summary>
	/// The assemblies of a joined world are the host's; a world of this machine has the engine's.
	/// </summary>
	public IReadOnlyList<AssemblyTypeRegistry> Assemblies => (IReadOnlyList<AssemblyTypeRegistry>)assemblies ?? GlobalTypeRegistry.DataModelAssemblies;

	public void InitializeAssemblies(List<AssemblyTypeRegistry> assemblies)
	{
		this.assemblies = assemblies;
	}
}
