using System;
using System.Collections.Generic;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

/// <summary>
/// Builds avatars from models; sets up their lip sync.
/// </summary>
[Category("Users/Common Avatar System")]
public class AvatarCreator : Component
{
	private static readonly string[] VISEME_PREFIXES = { "vrc.v_", "viseme_", "viseme.", "v_" };

	/// <summary>
	/// Sets up lip sync on an avatar: every blendshape under the root named after a viseme (vrc.v_aa,
	/// v_aa, viseme_aa; "sil" is Silence) is driven from a viseme analyzer, which takes the wearer's
	/// voice when the avatar is equipped. False, changing nothing, when no blendshape is so named.
	/// </summary>
	public static bool TrySetupVisemes(Slot root)
	{
		List<(Viseme viseme, Sync<float> weight)> shapes = new List<(Viseme, Sync<float>)>();
		foreach (SkinnedMeshRenderer skin in root.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			for (int i = 0; i < skin.RenderableBlendshapeCount; i++)
			{
				Sync<float> weight = skin.BlendShapeWeights.GetElement(i);
				if (!weight.IsDriven && TryParseViseme(skin.BlendShapeName(i), out Viseme viseme))
				{
					shapes.Add((viseme, weight));
				}
			}
		}
		if (shapes.Count == 0)
		{
			return false;
		}
		Slot slot = root.AddSlot("Visemes");
		VisemeAnalyzer analyzer = slot.AttachComponent<VisemeAnalyzer>();
		slot.AttachComponent<AvatarVoiceSourceAssigner>().TargetReference.Target = analyzer.Source;
		DynamicVisemeDriver driver = slot.AttachComponent<DynamicVisemeDriver>();
		driver.Source.Target = analyzer;
		foreach ((Viseme viseme, Sync<float> weight) in shapes)
		{
			DynamicVisemeDriver.TargetDriver target = driver.Drivers.Add();
			target.Target.Target = weight;
			target.Sources.Add().Viseme.Value = viseme;
		}
		return true;
	}

	private static bool TryParseViseme(string name, out Viseme viseme)
	{
		viseme = Viseme.Silence;
		if (string.IsNullOrEmpty(name))
		{
			return false;
		}
		foreach (string prefix in VISEME_PREFIXES)
		{
			if (!name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
			{
				continue;
			}
			string rest = name.Substring(prefix.Length);
			if (rest.Equals("sil", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			for (viseme = Viseme.Silence; viseme < Viseme.COUNT; viseme++)
			{
				if (rest.Equals(viseme.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}
		return false;
	}
}
