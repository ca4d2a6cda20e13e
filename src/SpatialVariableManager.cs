using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A world's spatial variables, one space per variable name and value type, so a sampler finds
/// the regions of a name that hold a point.
/// </summary>
public class SpatialVariableManager
{
	private readonly Dictionary<(string, Type), SpatialVariableSpace> _spaces = new Dictionary<(string, Type), SpatialVariableSpace>();

	public void RegisterVariable<T>(string name, ISpatialVariable<T> variable)
	{
		if (!_spaces.TryGetValue((name, typeof(T)), out SpatialVariableSpace space))
		{
			space = new SpatialVariableSpace<T>(name);
			_spaces.Add((name, typeof(T)), space);
		}
		((SpatialVariableSpace<T>)space).RegisterVariable(variable);
	}

	public void UnregisterVariable<T>(string name, ISpatialVariable<T> variable)
	{
		SpatialVariableSpace<T> space = (SpatialVariableSpace<T>)_spaces[(name, typeof(T))];
		space.UnregisterVariable(variable);
		if (space.VariableCount == 0)
			_spaces.Remove((name, typeof(T)));
	}

	/// <summary>
	/// Adds the variables of the name whose region holds the point; a name nothing uses finds none.
	/// </summary>
	public int GetVariables<T>(string name, in float3 point, List<ISpatialVariable<T>> list)
	{
		if (name == null || !_spaces.TryGetValue((name, typeof(T)), out SpatialVariableSpace space))
			return 0;
		return ((SpatialVariableSpace<T>)space).GetVariables(point, list);
	}
}
