namespace FenrefenEngine;

public partial class World
{
	private SpatialVariableManager _spatialVariables;

	/// <summary>
	/// The world's spatial variables (made on first use), as reverb zones and their samplers use them.
	/// </summary>
	public SpatialVariableManager SpatialVariables => _spatialVariables ??= new SpatialVariableManager();
}
