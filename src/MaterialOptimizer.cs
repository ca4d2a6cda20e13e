/*
 * Merges identical material components so that one copy serves all their users. Candidates come
 * either from the world's assets slot or from the non-driven materials of mesh renderers under a
 * slot. Both sources feed the core overload, which groups the materials by concrete type, then by
 * texture, color and blend mode, and fully compares them only within each group. Each duplicate
 * maps to the earliest kept match. The map is handed to the world's reference replacement under a
 * root, and the duplicates are then destroyed.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public static partial class MaterialOptimizer
{
	private readonly partial struct MaterialBucketKey : IEquatable<MaterialBucketKey>
	{
		public readonly IWorldElement MainTexture;

		public readonly colorX BaseColor;

		public readonly int BlendMode;

		/// <summary>
		/// Materials that are not common materials all get a null texture, default color and -1
		/// key, so they share one bucket and are told apart only by the full comparison; -1 is also
		/// the blend mode for common materials that are not PBS.
		/// </summary>
		public MaterialBucketKey(IAssetProvider<Material> provider)
		{
			if (provider is ICommonMaterial commonMaterial)
			{
				MainTexture = commonMaterial.MainTexture;
				BaseColor = commonMaterial.Color;
				BlendMode = (int?)(provider as PBS_Material)?.BlendMode.Value ?? (-1);
			}
			else
			{
				MainTexture = null;
				BaseColor = default(colorX);
				BlendMode = -1;
			}
		}

		public override bool Equals(object obj)
		{
			if (obj is MaterialBucketKey materialBucketKey)
			{
				return Equals(materialBucketKey);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(MainTexture, BaseColor, BlendMode);
		}
	}

	public static int DeduplicateMaterials(World world)
	{
		Slot assetsSlot = world.AssetsSlot;
		if (assetsSlot == null)
		{
			return 0;
		}
		List<IAssetProvider<Material>> materials = Pool.BorrowList<IAssetProvider<Material>>();
		assetsSlot.GetComponentsInChildren(materials, (IAssetProvider<Material> m) => OptimizerHelper.AllowOptimization(m.GetSlot()));
		int result = DeduplicateMaterials(materials, world.RootSlot);
		Pool.Return(ref materials);
		return result;
	}

	public static int DeduplicateMaterials(Slot root)
	{
		List<MeshRenderer> renderers = root.GetComponentsInChildren<MeshRenderer>();
		HashSet<IAssetProvider<Material>> materials = new HashSet<IAssetProvider<Material>>();
		foreach (MeshRenderer item in renderers)
		{
			foreach (IAssetProvider<Material> material in item.Materials)
			{
				// The HashSet keeps a material shared by several renderers from being listed
				// twice, and driven materials are never offered for merging.
				if (material != null && !IsMaterialDriven(material) && OptimizerHelper.AllowOptimization(material.GetSlot()))
				{
					materials.Add(material);
				}
			}
		}
		return DeduplicateMaterials(materials, root);
	}

	public static int DeduplicateMaterials(IEnumerable<IAssetProvider<Material>> materials, Slot replaceRoot)
	{
		int count = 0;
		DictionaryList<Type, IAssetProvider<Material>> dictionaryList = Pool.BorrowDictionaryList<Type, IAssetProvider<Material>>();
		Dictionary<IWorldElement, IWorldElement> replacements = Pool.BorrowDictionary<IWorldElement, IWorldElement>();
		foreach (IAssetProvider<Material> material in materials)
		{
			dictionaryList.Add(material.GetType(), material);
		}
		foreach (KeyValuePair<Type, List<IAssetProvider<Material>>> item in dictionaryList)
		{
			// A type with a single material has nothing to merge with, so its buckets are never
			// built.
			if (item.Value.Count == 1)
			{
				continue;
			}
			DictionaryList<MaterialBucketKey, IAssetProvider<Material>> buckets = Pool.BorrowDictionaryList<MaterialBucketKey, IAssetProvider<Material>>();
			for (int i = 0; i < item.Value.Count; i++)
			{
				IAssetProvider<Material> assetProvider = item.Value[i];
				buckets.Add(new MaterialBucketKey(assetProvider), assetProvider);
			}
			foreach (KeyValuePair<MaterialBucketKey, List<IAssetProvider<Material>>> bucket in buckets)
			{
				if (bucket.Value.Count <= 1)
				{
					continue;
				}
				for (int j = 0; j < bucket.Value.Count; j++)
				{
					IAssetProvider<Material> original = bucket.Value[j];
					// Scans backwards so that RemoveAt on a match does not shift entries not yet
					// compared; e.g. [A,B,C] with C equal to A maps C to A and removes it, then B
					// is compared with A, and later passes never see C.
					for (int laterIndex = bucket.Value.Count - 1; laterIndex > j; laterIndex--)
					{
						IAssetProvider<Material> duplicate = bucket.Value[laterIndex];
						if (AreMaterialsSame(original, duplicate))
						{
							// A removed duplicate is never visited again, so each duplicate
							// becomes a key only once and every value is a kept material.
							replacements.Add(duplicate, original);
							bucket.Value.RemoveAt(laterIndex);
							count++;
						}
					}
				}
			}
			Pool.Return(ref buckets);
		}
		Pool.Return(ref dictionaryList);
		// References are swapped and duplicates destroyed only after every group is scanned, so no
		// destroyed component is ever compared.
		if (replacements.Count > 0)
		{
			replaceRoot.World.ReplaceReferenceTargets(replacements, replaceLocalRoot: false, replaceRoot);
			foreach (KeyValuePair<IWorldElement, IWorldElement> replacement in replacements)
			{
				((Component)replacement.Key).Destroy();
			}
		}
		Pool.Return(ref replacements);
		return count;
	}

	public static bool AreMaterialsSame(IAssetProvider<Material> a, IAssetProvider<Material> b)
	{
		if (a.GetType() != b.GetType())
		{
			return false;
		}
		Component component = a as Component;
		Component other = b as Component;
		return component.PublicMembersEqual(other);
	}

	public static bool IsMaterialDriven(IAssetProvider<Material> material)
	{
		Component component = material as Component;
		bool isDriven = false;
		// Sets the flag if any sync member is driven; the walk visits all members without stopping
		// early.
		component.ForeachSyncMember(delegate(ISyncMember e)
		{
			if (e.IsDriven)
			{
				isDriven = true;
			}
		});
		return isDriven;
	}
}
