using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

public static partial class SpawnHelper
{
	/// <summary>
	/// Puts the user into one of the world's spawn areas, picked at random in proportion to the
	/// areas' weights; false (the user stays where it is) when no area takes it.
	/// </summary>
	public static bool Spawn(UserRoot userRoot)
	{
		return SpawnWithAlgorithm(userRoot, delegate(IEnumerable<IUserSpawnArea> areas)
		{
			float roll = RandomX.Value * areas.Sum((IUserSpawnArea a) => MathX.Max(0f, a.Weight));
			int index = 0;
			foreach (IUserSpawnArea area in areas)
			{
				roll -= MathX.Max(0f, area.Weight);
				if (roll <= 0f)
				{
					return index;
				}
				index++;
			}
			return index - 1;
		});
	}
}
