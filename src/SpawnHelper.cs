/*
 * Picks one spawn area for a user and spawns them there. The caller supplies the choice rule as a
 * function over the ranked candidates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public static partial class SpawnHelper
{
	private static bool SpawnWithAlgorithm(UserRoot userRoot, Func<IEnumerable<IUserSpawnArea>, int> getIndex)
	{
		// Candidates are enabled areas that accept this user, with the highest Weight first.
		// getIndex therefore sees index 0 as the heaviest area.
		IUserSpawnArea[] spawnAreas = (from s in userRoot.Slot.World.AllAssets<IUserSpawnArea>()
			where s.Enabled && s.CanSpawn(userRoot)
			orderby s.Weight descending
			select s).ToArray();
		if (spawnAreas.Length == 0)
		{
			UniLog.Warning("No suitable UserSpawnArea found! Leaving the user in 0 0 0");
			return false;
		}
		// Each of the three failure checks leaves the user unmoved and returns false, so callers
		// can try another rule.
		int spawnIndex = getIndex(spawnAreas);
		if (spawnIndex < 0 || spawnIndex >= spawnAreas.Length)
		{
			UniLog.Warning("getIndex returned an out of range idx=" + spawnIndex + "! Leaving the user in 0 0 0");
			return false;
		}
		IUserSpawnArea userSpawnArea = spawnAreas[spawnIndex];
		if (userSpawnArea == null)
		{
			UniLog.Warning("Spawn index chosen to be null! Leaving the user in 0 0 0");
			return false;
		}
		userSpawnArea.Spawn(userRoot);
		return true;
	}
}
