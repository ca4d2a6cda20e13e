/*
 * Spawns an entity of a FavoriteEntity kind by trying sources in order (universe, user favorite,
 * platform) and uses the first that loads a matching component. If none does, it builds one with a
 * caller-supplied fallback. Every source goes through LoadEntity, and resulting EntityInterface
 * objects are marked as instances.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public static class EntityHelper
{
	private delegate Task<I> EntitySpawner<I>(Slot slot, FavoriteEntity favorite) where I : class;

	public static async Task<I> SpawnEntity<I>(this Slot slot, FavoriteEntity favorite, Func<Slot, I> fallback) where I : class
	{
		_ = slot.Engine;
		I entity = null;
		EntityInterfacePreference universeEntityPreference = slot.Engine.Config.UniverseEntityPreference;
		EntitySpawner<I>[] spawners = null;
		// Inside a universe the preference sets the order. Personal never consults the user's
		// favorites.
		if (slot.Engine.InUniverse)
		{
			switch (universeEntityPreference)
			{
			case EntityInterfacePreference.Personal:
				spawners = new EntitySpawner<I>[2] { SpawnUniverseEntity<I>, SpawnPlatformEntity<I> };
				break;
			case EntityInterfacePreference.UniverseFirst:
				spawners = new EntitySpawner<I>[3] { SpawnUniverseEntity<I>, SpawnEntityFromFavorite<I>, SpawnPlatformEntity<I> };
				break;
			case EntityInterfacePreference.FavoritesFirst:
				spawners = new EntitySpawner<I>[3] { SpawnEntityFromFavorite<I>, SpawnUniverseEntity<I>, SpawnPlatformEntity<I> };
				break;
			}
		}
		// Outside a universe, or for any preference not matched above, favorites are tried before
		// the platform.
		if (!slot.Engine.InUniverse || spawners == null)
		{
			spawners = new EntitySpawner<I>[2] { SpawnEntityFromFavorite<I>, SpawnPlatformEntity<I> };
		}
		EntitySpawner<I>[] array = spawners;
		foreach (EntitySpawner<I> entitySpawner in array)
		{
			entity = await entitySpawner(slot, favorite);
			if (entity != null)
			{
				break;
			}
		}
		if (entity == null)
		{
			// Runs only when every spawner returned null.
			entity = fallback(slot);
		}
		if (entity is EntityInterface entityInterface)
		{
			entityInterface.MarkInstance();
		}
		return entity;
	}

	private static async Task<I> SpawnEntityFromFavorite<I>(Slot slot, FavoriteEntity favorite) where I : class
	{
		Uri currentFavorite = slot.Engine.Cloud.Profile.GetCurrentFavorite(favorite);
		if (currentFavorite != null)
		{
			return await LoadEntity<I>(slot, currentFavorite);
		}
		return null;
	}

	private static async Task<I> SpawnUniverseEntity<I>(Slot slot, FavoriteEntity favorite) where I : class
	{
		if (!slot.Engine.InUniverse)
		{
			return null;
		}
		Uri spawnObjectUri = slot.Engine.Universe.GetSpawnObjectUri(favorite.ToString(), slot.Engine.PlatformProfile);
		if (spawnObjectUri != null)
		{
			return await LoadEntity<I>(slot, spawnObjectUri);
		}
		return null;
	}

	private static async Task<I> SpawnPlatformEntity<I>(Slot slot, FavoriteEntity favorite) where I : class
	{
		Uri spawnObjectUri = slot.Engine.Cloud.Platform.GetSpawnObjectUri(favorite.ToString());
		if (spawnObjectUri != null)
		{
			return await LoadEntity<I>(slot, spawnObjectUri);
		}
		return null;
	}

	public static async Task<I> LoadEntity<I>(Slot slot, Uri spawnUrl) where I : class
	{
		if (await slot.LoadObjectAsync(spawnUrl))
		{
			// After a successful load, the unpacked item slot is searched with
			// GetComponentInChildren for an I.
			slot = slot.UnpackInventoryItem();
			return slot.GetComponentInChildren<I>();
		}
		return null;
	}

	public static async Task<I> SpawnEntity<I, D>(this Slot slot, FavoriteEntity favorite) where I : class where D : Component, new()
	{
		return await slot.SpawnEntity(favorite, delegate(Slot s)
		{
			s.AttachComponent<D>();
			I component = s.GetComponent<I>();
			if (component is EntityInterface entityInterface)
			{
				entityInterface.MarkInstance();
			}
			return component;
		});
	}

	public static async Task<IProgressIndicator> SpawnProgressIndicator(this Slot slot)
	{
		ProgressBarInterface progressBarInterface = await slot.SpawnEntity<ProgressBarInterface, LegacySegmentCircleProgress>(FavoriteEntity.ProgressBar);
		progressBarInterface.Initialize();
		progressBarInterface.UpdateProgress(-1f, "...");
		return progressBarInterface;
	}
}
