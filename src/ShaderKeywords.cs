/*
 * Tracks which shader keywords are enabled as a bitmask, taking each keyword's bit position from
 * the metadata shader's keyword index. The UpdateKeyword overloads write a keyword only when its
 * source changed or while the set is still uninitialized, so every call writes until
 * SetInitialized runs. GetProperVariant fills each variant group that has no keyword set by
 * enabling that group's first keyword, and it skips groups whose first entry is an underscore.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public class ShaderKeywords
{
	public Shader MetadataShader { get; private set; }

	public bool Initialized { get; private set; }

	public bool NeedsInitialization => !Initialized;

	public uint Variant { get; private set; }

	public uint GetProperVariant()
	{
		// Works on a copy, so Variant itself is left unchanged. Example: a group whose keywords
		// sit at indices 3 and 5, with neither bit set in a variant of 0, yields 8 (bit 3).
		uint variant = Variant;
		foreach (List<string> variantGroup in MetadataShader.Metadata.VariantGroups)
		{
			// Groups led by "_" are skipped, so they may stay fully unset.
			if (variantGroup[0] == "_")
			{
				continue;
			}
			bool noKeywordSet = true;
			uint firstKeywordMask = 0u;
			for (int i = 0; i < variantGroup.Count; i++)
			{
				uint keywordMask = (uint)(1 << MetadataShader.Metadata.GetKeywordIndex(variantGroup[i]));
				if (i == 0)
				{
					firstKeywordMask = keywordMask;
				}
				if ((variant & keywordMask) != 0)
				{
					noKeywordSet = false;
					break;
				}
			}
			if (noKeywordSet)
			{
				variant |= firstKeywordMask;
			}
		}
		return variant;
	}

	public ShaderKeywords(Shader metadataShader)
	{
		MetadataShader = metadataShader;
	}

	public void SetKeyword(string keyword, bool state)
	{
		int keywordIndex = MetadataShader.Metadata.GetKeywordIndex(keyword);
		// Unknown keywords are ignored here, whereas GetKeyword throws for them.
		if (keywordIndex < 0)
		{
			return;
		}
		uint keywordMask = (uint)(1 << keywordIndex);
		if (state)
		{
			Variant |= keywordMask;
		}
		else
		{
			Variant &= ~keywordMask;
		}
	}

	public void UpdateKeyword(string keyword, Sync<bool> state)
	{
		// This overload clears the field's change flag as it reads it; the nullable and asset
		// overloads only read the flag.
		if (state.GetWasChangedAndClear() || NeedsInitialization)
		{
			SetKeyword(keyword, state.Value);
		}
	}

	/// <summary>
	/// Same as the overload below, with the last two arguments swapped.
	/// </summary>
	public void UpdateKeyword(string keyword, bool state, ref bool? lastState)
	{
		UpdateKeyword(keyword, ref lastState, state);
	}

	public void UpdateKeyword(string keyword, ref bool? lastState, bool state)
	{
		// lastState caches what was written, so a repeated value is skipped. Null always differs
		// and forces a write.
		if (lastState != state || NeedsInitialization)
		{
			SetKeyword(keyword, state);
			lastState = state;
		}
	}

	public void UpdateKeyword<V>(string keyword, Sync<V?> field) where V : struct
	{
		if (field.WasChanged || NeedsInitialization)
		{
			SetKeyword(keyword, field.Value.HasValue);
		}
	}

	public void UpdateKeyword<A>(string keyword, AssetRef<A> reference) where A : class, IAsset
	{
		if (reference.WasChanged || NeedsInitialization)
		{
			SetKeyword(keyword, reference.Target != null);
		}
	}

	public void UpdateKeyword<A>(string keyword, AssetRef<A> ref0, AssetRef<A> ref1) where A : class, IAsset
	{
		if (ref0.WasChanged || ref1.WasChanged || NeedsInitialization)
		{
			SetKeyword(keyword, ref0.Target != null || ref1.Target != null);
		}
	}

	public void UpdateKeyword<A>(string keyword, AssetRef<A> ref0, AssetRef<A> ref1, AssetRef<A> ref2) where A : class, IAsset
	{
		if (ref0.WasChanged || ref1.WasChanged || ref2.WasChanged || NeedsInitialization)
		{
			SetKeyword(keyword, ref0.Target != null || ref1.Target != null || ref2.Target != null);
		}
	}

	public void UpdateKeyword<A>(string keyword, AssetRef<A> ref0, AssetRef<A> ref1, AssetRef<A> ref2, AssetRef<A> ref3) where A : class, IAsset
	{
		if (ref0.WasChanged || ref1.WasChanged || ref2.WasChanged || ref3.WasChanged || NeedsInitialization)
		{
			SetKeyword(keyword, ref0.Target != null || ref1.Target != null || ref2.Target != null || ref3.Target != null);
		}
	}

	public bool GetKeyword(string keyword)
	{
		int keywordIndex = MetadataShader.Metadata.GetKeywordIndex(keyword);
		if (keywordIndex < 0)
		{
			throw new Exception("Invalid keyword: " + keyword);
		}
		uint keywordMask = (uint)(1 << keywordIndex);
		return (Variant & keywordMask) != 0;
	}

	public void SetInitialized()
	{
		Initialized = true;
	}
}
