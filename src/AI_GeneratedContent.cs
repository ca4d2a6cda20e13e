/*
 * Marks a slot's content as AI-generated through item metadata tags. The fixed marker tag is
 * always emitted, and a source tag built from Source is added when Source is not blank, clamped to
 * 128 characters; world tags reuse the same list.
 */
using System.Collections.Generic;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Transform/Tagging")]
[SingleInstancePerSlot]
[InspectorHeader("Inspector.AI_GeneratedContent.Info", 300)]
public class AI_GeneratedContent : Component, IItemMetadataSource
{
	public const string AI_TAG = "ai_generated_content";

	public const string AI_SOURCE_TAG = "ai_source:";

	public const int MAX_SOURCE_LENGTH = 128;

	public readonly Sync<string> Source;

	public string ItemName => null;

	public IEnumerable<string> ItemTags
	{
		get
		{
			yield return AI_TAG;
			if (!string.IsNullOrWhiteSpace(Source.Value))
			{
				yield return AI_SOURCE_TAG + StringHelper.ClampLength(Source.Value, MAX_SOURCE_LENGTH);
			}
		}
	}

	public IEnumerable<string> WorldTags => ItemTags;

	protected override void OnChanges()
	{
		base.OnChanges();
		// A null Source gives a null length, which compares false, so only strings longer than 128
		// characters are rewritten.
		if (Source.Value?.Length > MAX_SOURCE_LENGTH)
		{
			Source.Value = StringHelper.ClampLength(Source.Value, MAX_SOURCE_LENGTH);
		}
	}
}
