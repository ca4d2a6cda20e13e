/*
 * Cleans up a world's asset hierarchy. It finds asset providers that have no counted use outside a
 * root and either marks them non-persistent or destroys them, then demotes or removes the slots
 * left bare. It also destroys local assets whose stored file is gone and merges equal static asset
 * providers. Reference checks follow chains through providers that are themselves referenced.
 * Merging maps duplicates to kept copies, redirects references through the world, and destroys the
 * duplicates that are left unreferenced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;

namespace FenrefenEngine;

public static class WorldOptimizer
{
	public enum CleanupMode
	{
		MarkNonpersistent,
		Destroy
	}

	public static int CleanupAssets(World world, bool ignoreNonpersistentUsers = true, CleanupMode mode = CleanupMode.MarkNonpersistent)
	{
		Slot assetsSlot = world.AssetsSlot;
		if (assetsSlot == null)
		{
			return 0;
		}
		int cleanedCount = CleanupUnreferencedAssets(assetsSlot, ignoreNonpersistentUsers, mode);
		// CleanupMode has only two values, so default means Destroy; in either mode the assets
		// slot itself is spared.
		switch (mode)
		{
		case CleanupMode.MarkNonpersistent:
			CleanupSlotsWithNonpersistentComponents(assetsSlot, includingSelf: false);
			break;
		default:
			CleanupEmptySlots(assetsSlot, includingSelf: false);
			break;
		}
		return cleanedCount;
	}

	public static int CleanupUnreferencedAssets(Slot root, bool ignoreNonpersistentUsers = true, CleanupMode mode = CleanupMode.MarkNonpersistent)
	{
		int unreferencedCount = 0;
		HashSet<IAssetProvider> walked = Pool.BorrowHashSet<IAssetProvider>();
		List<IAssetProvider> list = Pool.BorrowList<IAssetProvider>();
		root.GetComponentsInChildren(list, (IAssetProvider a) => OptimizerHelper.AllowOptimization(a.GetSlot()));
		foreach (IAssetProvider item in list)
		{
			// The visited set records providers seen for one asset's walk only, so it starts empty
			// for each asset.
			walked.Clear();
			if (!IsReferencedOutsideHierarchy(item, root, ignoreNonpersistentUsers, walked))
			{
				unreferencedCount++;
				switch (mode)
				{
				case CleanupMode.MarkNonpersistent:
					((Component)item).Persistent = false;
					break;
				case CleanupMode.Destroy:
					item.Destroy();
					break;
				default:
					throw new Exception("Invalid mode: " + mode);
				}
			}
		}
		Pool.Return(ref walked);
		Pool.Return(ref list);
		return unreferencedCount;
	}

	public static bool IsReferencedOutsideHierarchy(IAssetProvider assetProvider, Slot hierarchyRoot, bool ignoreNonpersistentUsers = true, HashSet<IAssetProvider> walked = null)
	{
		if (walked == null)
		{
			walked = new HashSet<IAssetProvider>();
		}
		// A provider already visited in this walk counts as not referenced, which ends cycles
		// between providers.
		if (walked.Contains(assetProvider))
		{
			return false;
		}
		walked.Add(assetProvider);
		foreach (IAssetRef reference in assetProvider.References)
		{
			if (!ignoreNonpersistentUsers || reference.IsPersistent)
			{
				if (!reference.FindNearestParent<Slot>().IsChildOf(hierarchyRoot))
				{
					return true;
				}
				// A reference from inside the hierarchy still counts if it comes from a provider
				// that is used outside; e.g. a texture used only by a material under root, where
				// that material is used by a renderer outside, returns true.
				if (reference.FindNearestParent<Component>() is IAssetProvider referencingProvider && IsReferencedOutsideHierarchy(referencingProvider, hierarchyRoot, ignoreNonpersistentUsers, walked))
				{
					return true;
				}
			}
		}
		return false;
	}

	public static void CleanupSlotsWithNonpersistentComponents(Slot root, bool includingSelf = true)
	{
		// Children go first, last to first, so each child's PersistentSelf is settled before this
		// slot counts its persistent children.
		for (int childIndex = root.ChildrenCount - 1; childIndex >= 0; childIndex--)
		{
			CleanupSlotsWithNonpersistentComponents(root[childIndex]);
		}
		// A slot is demoted only when none of its components and none of its children stay
		// persistent; recursive calls use the default includingSelf of true, so only the top root
		// can be spared.
		if (includingSelf && root.Components.Count((Component c) => c.Persistent) == 0 && root.Children.Count((Slot ch) => ch.PersistentSelf) == 0)
		{
			root.PersistentSelf = false;
		}
	}

	public static int CleanupEmptySlots(Slot root, bool includingSelf = true)
	{
		int removedCount = 0;
		// Children go first and backwards, so a slot whose children were all destroyed can itself
		// qualify as empty.
		for (int childIndex = root.ChildrenCount - 1; childIndex >= 0; childIndex--)
		{
			removedCount += CleanupEmptySlots(root[childIndex]);
		}
		if (includingSelf && root.ComponentCount == 0 && root.ChildrenCount == 0)
		{
			root.Destroy();
			removedCount++;
		}
		return removedCount;
	}

	public static void CleanupBrokenLocalAssets(World world)
	{
		world.Coroutines.StartTask(async delegate
		{
			List<IStaticAssetProvider> componentsInChildren = world.RootSlot.GetComponentsInChildren<IStaticAssetProvider>();
			foreach (IStaticAssetProvider provider in componentsInChildren)
			{
				// Only local-scheme URLs are checked, each lookup awaited in turn; a provider is
				// destroyed when the local database has no record for it or the recorded file does
				// not exist.
				if (provider.URL != null && provider.URL.Scheme == "local")
				{
					AssetRecord record = await world.Engine.LocalDB.TryFetchAssetRecordAsync(provider.URL).ConfigureAwait(continueOnCapturedContext: true);
					if (record == null || !System.IO.File.Exists(record.path))
					{
						provider.Destroy();
					}
				}
			}
		});
	}

	public static int DeduplicateStaticProviders(World world)
	{
		return DeduplicateStaticProviders(world.AssetsSlot, world.RootSlot);
	}

	public static int DeduplicateStaticProviders(Slot root, Slot replaceRoot = null)
	{
		int count = 0;
		List<IStaticAssetProvider> list = Pool.BorrowList<IStaticAssetProvider>();
		Dictionary<IWorldElement, IWorldElement> replacements = Pool.BorrowDictionary<IWorldElement, IWorldElement>();
		root.GetComponentsInChildren(list);
		DictionaryList<Type, IStaticAssetProvider> typeGroups = Pool.BorrowDictionaryList<Type, IStaticAssetProvider>();
		foreach (IStaticAssetProvider item in list)
		{
			typeGroups.Add(item.GetType(), item);
		}
		Pool.Return(ref list);
		foreach (KeyValuePair<Type, List<IStaticAssetProvider>> typeGroup in typeGroups)
		{
			if (typeGroup.Value.Count <= 1)
			{
				continue;
			}
			DictionaryList<Uri, IStaticAssetProvider> urlGroups = Pool.BorrowDictionaryList<Uri, IStaticAssetProvider>();
			List<IStaticAssetProvider> candidates = Pool.BorrowList<IStaticAssetProvider>();
			for (int i = 0; i < typeGroup.Value.Count; i++)
			{
				IStaticAssetProvider staticAssetProvider = typeGroup.Value[i];
				// Providers with a URL are compared only with others sharing that URL; those
				// without one are compared as a single group.
				if (staticAssetProvider.URL != null)
				{
					urlGroups.Add(staticAssetProvider.URL, staticAssetProvider);
				}
				else
				{
					candidates.Add(staticAssetProvider);
				}
			}
			foreach (KeyValuePair<Uri, List<IStaticAssetProvider>> urlGroup in urlGroups)
			{
				if (urlGroup.Value.Count > 1)
				{
					DeduplicateStaticProviderList(urlGroup.Value, replacements, ref count);
				}
			}
			if (candidates.Count > 1)
			{
				DeduplicateStaticProviderList(candidates, replacements, ref count);
			}
			Pool.Return(ref urlGroups);
			Pool.Return(ref candidates);
		}
		Pool.Return(ref typeGroups);
		// A null replaceRoot falls back to the world's root slot.
		root.World.ReplaceReferenceTargets(replacements, replaceLocalRoot: false, replaceRoot ?? root?.World.RootSlot);
		foreach (KeyValuePair<IWorldElement, IWorldElement> replacement in replacements)
		{
			// A replaced provider is destroyed only when nothing references it afterwards.
			if (((IStaticAssetProvider)replacement.Key).AssetReferenceCount <= 0)
			{
				((Component)replacement.Key).Destroy();
			}
		}
		Pool.Return(ref replacements);
		return count;
	}

	private static void DeduplicateStaticProviderList(List<IStaticAssetProvider> candidates, Dictionary<IWorldElement, IWorldElement> replacements, ref int count)
	{
		for (int i = 0; i < candidates.Count; i++)
		{
			Component component = candidates[i] as Component;
			// Backward scan as in material merging: removing a match shifts no unscanned entry,
			// and removed duplicates are not compared again.
			for (int otherIndex = candidates.Count - 1; otherIndex > i; otherIndex--)
			{
				Component duplicate = candidates[otherIndex] as Component;
				if (component.PublicMembersEqual(duplicate))
				{
					replacements.Add(duplicate, component);
					candidates.RemoveAt(otherIndex);
					count++;
				}
			}
		}
	}
}
