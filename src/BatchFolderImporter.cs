using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Undo;
using SkyFrost.Base;

namespace FenrefenEngine;

public static class BatchFolderImporter
{
	/// <summary>
	/// Imports a batch of dropped or pasted items where the root stands: a folder gives all the
	/// files under it, files and links are imported as they are, and any other text is spawned as
	/// a text object. Files of one class share a grid; the grids stack upward, one per class. With
	/// rawFiles every file is imported as a plain file object. The root is destroyed once all are
	/// done.
	/// </summary>
	public static void BatchImport(Slot root, IEnumerable<string> items, bool rawFiles)
	{
		World world = root.World;
		List<string> files = new List<string>();
		List<string> texts = new List<string>();
		foreach (string item in items)
		{
			if (Directory.Exists(item))
			{
				files.AddRange(Directory.GetFiles(item, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal));
			}
			else if (File.Exists(item) || IsLink(world, item))
			{
				files.Add(item);
			}
			else if (!string.IsNullOrWhiteSpace(item))
			{
				texts.Add(item);
			}
		}
		float3 position = root.GlobalPosition;
		floatQ rotation = root.GlobalRotation;
		root.StartTask(async delegate
		{
			float scale = world.LocalUserGlobalScale;
			float rows = 0f;
			foreach (IGrouping<AssetClass, string> group in files.GroupBy(f => rawFiles || IsLink(world, f) ? AssetClass.Unknown : f.IdentifyClass(true)))
			{
				float3 offset = rotation * (float3.Up * (rows * UniversalImporter.GRID_SPACING * scale));
				await UniversalImporter.ImportTask(group.Key, group, world, position + offset, rotation, scale);
				rows += MathX.CeilToInt(group.Count() / (float)MathX.Max(1, MathX.CeilToInt(MathX.Sqrt(group.Count()))));
			}
			foreach (string text in texts)
			{
				Slot slot = world.LocalUserSpace.AddSlot("Text");
				slot.CreateSpawnUndoPoint();
				slot.GlobalPosition = position + rotation * (float3.Up * (rows++ * UniversalImporter.GRID_SPACING * scale));
				slot.GlobalRotation = rotation;
				slot.LocalScale *= scale;
				UniversalImporter.SpawnText(slot, "Text", text);
			}
			root.Destroy();
		});
	}

	/// <summary>
	/// Web links and the cloud's record and session links; any other text (even one that parses
	/// as a URI, like "note: buy milk") is not a link.
	/// </summary>
	private static bool IsLink(World world, string text)
	{
		if (!Uri.TryCreate(text, UriKind.Absolute, out Uri uri) || uri.IsFile)
		{
			return false;
		}
		IPlatformProfile platform = world.Engine.Cloud.Platform;
		return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || platform.IsValidRecordUri(uri) || platform.IsValidSessionUri(uri);
	}
}
