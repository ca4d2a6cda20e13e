using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;

namespace FenrefenEngine;

public static partial class UniversalImporter
{
	/// <summary>
	/// Spacing of the import grid, in meters at a world scale of one.
	/// </summary>
	public const float GRID_SPACING = 0.5f;

	/// <summary>
	/// Imports each file (or link) as the given class, laid out in a grid of near-square rows
	/// centred on the position and facing the rotation, every object scaled by the user's scale.
	/// An import that fails is logged and does not stop the others.
	/// </summary>
	public static async Task ImportTask(AssetClass assetClass, IEnumerable<string> files, World world, float3 position,
		floatQ rotation, float scale, bool silent = false)
	{
		List<string> list = files.ToList();
		int rowSize = MathX.Max(1, MathX.CeilToInt(MathX.Sqrt(list.Count)));
		int index = 0;
		foreach (string file in list)
		{
			float3 cell = GridOffset(ref index, rowSize) - new float3((rowSize - 1) * 0.5f, 0f, 0f);
			float3 offset = rotation * (cell * (GRID_SPACING * scale));
			float3 itemPosition = position + offset;
			float3 itemScale = float3.One * scale;
			Elements.Core.Transform transform = new Elements.Core.Transform(in itemPosition, in rotation, in itemScale);
			try
			{
				await ImportSingle(assetClass, file, world, transform);
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception importing {file}:\n{ex}");
			}
		}
	}

	private static async Task ImportSingle(AssetClass assetClass, string file, World world, Elements.Core.Transform transform)
	{
		if (Uri.TryCreate(file, UriKind.Absolute, out Uri url) && !url.IsFile)
		{
			await ImportUrl(world, url, transform);
			return;
		}
		string name = Path.GetFileName(file);
		Slot slot = CreateAndPositionSlotForImport(world, name, transform);
		ImportItem item = new ImportItem(file);
		Task imported = null;
		switch (assetClass)
		{
		case AssetClass.Texture:
			ImportImageFile(item, slot, ref imported);
			break;
		case AssetClass.Mesh:
			ImportModelFile(item, slot, ref imported);
			break;
		case AssetClass.GaussianSplat:
			ImportSplatFile(item, slot, ref imported);
			break;
		}
		if (imported != null)
		{
			await imported;
			return;
		}
		switch (assetClass)
		{
		case AssetClass.Audio:
		{
			Uri uri = await world.Engine.LocalDB.ImportLocalAssetAsync(file);
			await default(ToWorld);
			AudioPlayerInterface player = await slot.SpawnEntity<AudioPlayerInterface, LegacyAudioPlayer>(FavoriteEntity.AudioPlayer);
			player.InitializeEntity(name);
			player.SetSource(uri);
			AudioOutput output = slot.GetComponentInChildren<AudioOutput>();
			StaticAudioClip clip = slot.GetComponentInChildren<StaticAudioClip>();
			if (output != null && clip != null)
			{
				AudioTypeGroup group = await DetectAudioTypeGroup(clip);
				if (group >= 0 && !output.IsRemoved)
				{
					output.AudioTypeGroup.Value = group;
				}
			}
			break;
		}
		case AssetClass.Font:
		{
			Uri uri = await world.Engine.LocalDB.ImportLocalAssetAsync(file);
			await default(ToWorld);
			StaticFont font = slot.AttachComponent<StaticFont>();
			font.URL.Value = uri;
			SpawnFont(slot, font);
			break;
		}
		case AssetClass.Text:
		{
			string text = await File.ReadAllTextAsync(file);
			await default(ToWorld);
			SpawnText(slot, name, text, allowRTF: false);
			break;
		}
		case AssetClass.Data:
		{
			Uri uri = await world.Engine.LocalDB.ImportLocalAssetAsync(file);
			if (!await slot.LoadObjectAsync(uri))
			{
				UniLog.Warning("Could not load the saved object " + file);
			}
			break;
		}
		default:
			await ImportRawFile(slot, item);
			break;
		}
	}

	/// <summary>
	/// These start the import of an image, a model or a splat file onto the slot through its
	/// importer, setting the task to it. Each is written in a file of its own
	/// (UniversalImporter.Images.cs, .Models.cs, .Splats.cs), so that the importer builds without
	/// those importers (and what they need) while they are not part of the build: the task then
	/// stays null and the file is imported as a raw file.
	/// </summary>
	static partial void ImportImageFile(ImportItem item, Slot slot, ref Task task);

	static partial void ImportModelFile(ImportItem item, Slot slot, ref Task task);

	static partial void ImportSplatFile(ImportItem item, Slot slot, ref Task task);

	/// <summary>
	/// A link to a record spawns what the record holds (a world orb, a saved object or an inventory
	/// link), a session link a session orb, and any other link what the import settings choose.
	/// </summary>
	private static async Task ImportUrl(World world, Uri url, Elements.Core.Transform transform)
	{
		IPlatformProfile platform = world.Engine.Cloud.Platform;
		if (platform.IsValidSessionUri(url))
		{
			await ImportSessionUrl(world, url, transform);
			return;
		}
		if (!platform.IsValidRecordUri(url))
		{
			await ImportNetworkUrl(world, url, transform);
			return;
		}
		CloudResult<Record> result = await world.Engine.Cloud.Records.GetRecord<Record>(url);
		await default(ToWorld);
		Record record = result.IsOK ? result.Entity : null;
		if (record?.RecordType == "world")
		{
			await ImportWorldRecord(world, record, transform);
			return;
		}
		Slot slot = CreateAndPositionSlotForImport(world, record?.Name ?? url.ToString(), transform);
		if (record?.RecordType == "object" && Uri.TryCreate(record.AssetURI, UriKind.Absolute, out Uri asset))
		{
			await slot.LoadObjectAsync(asset, record);
		}
		else if (record != null)
		{
			SpawnInventoryLink(slot, url, record);
		}
		else
		{
			SpawnUrl(slot, url);
		}
	}

	/// <summary>
	/// A grabbable panel with the heading in its title bar and the text, at the given size, in a
	/// scrolling area below it.
	/// </summary>
	public static TextDisplayInterface GenerateDefaultTextDisplay(Slot s, float textSize, float2? canvasSize)
	{
		UIBuilder ui = RadiantUI_Panel.SetupPanel(s, "", canvasSize ?? new float2(800f, 1000f), pinButton: false, closeButton: true);
		Text heading = s.GetComponentInChildren<Text>();
		ui.ScrollArea(Alignment.TopLeft);
		ui.VerticalLayout(RadiantUI_Panel.SPACING, RadiantUI_Panel.PADDING);
		ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
		Text text = ui.Text("", textSize, bestFit: false, Alignment.TopLeft);
		TextDisplayInterface display = s.AttachComponent<TextDisplayInterface>();
		display.Heading.Target = heading.Content;
		display.Text.Target = text.Content;
		display.RTF.Target = text.ParseRichText;
		return display;
	}

	/// <summary>
	/// Shows the 3D texture the factory makes (on a child of the root) as a grabbable unit box,
	/// stretched by the scale. A grayscale volume takes its density from the color, any other from
	/// the alpha channel.
	/// </summary>
	public static void SpawnVolume(Slot root, Func<Slot, IAssetProvider<Texture3D>> textureFactory, float3 scale, bool grayscale = false)
	{
		Slot assets = root.AddSlot("Assets");
		IAssetProvider<Texture3D> texture = textureFactory(assets);
		VolumeUnlitMaterial material = assets.AttachComponent<VolumeUnlitMaterial>();
		material.Volume.Target = texture;
		material.UseAlphaChannel.Value = !grayscale;
		Slot visual = root.AddSlot("Volume");
		visual.LocalScale = scale;
		visual.AttachMesh<BoxMesh>(material, collider: true);
		root.AttachComponent<ReferenceProxy>().Reference.Target = texture;
		root.AttachComponent<AssetProxy<Texture3D>>().AssetReference.Target = texture;
		root.MakeGrabbable();
	}

	/// <summary>
	/// Renders the splat on a child of the root whose scale is the given per-axis scale (a negative
	/// axis mirrors it), with a box collider around the splat once it has loaded.
	/// </summary>
	public static void SpawnGaussianSplat(Slot root, IAssetProvider<GaussianSplat> splat, int3 scale)
	{
		Slot visual = root.AddSlot("Gaussian Splat");
		visual.LocalScale = new float3(scale.x, scale.y, scale.z);
		GaussianSplatRenderer renderer = visual.AttachComponent<GaussianSplatRenderer>();
		renderer.GaussianSplat.Target = splat;
		root.AttachComponent<ReferenceProxy>().Reference.Target = splat;
		root.AttachComponent<AssetProxy<GaussianSplat>>().AssetReference.Target = splat;
		root.MakeGrabbable();
		root.StartTask(async delegate
		{
			while (!renderer.IsRemoved && !renderer.IsBoundingBoxAvailable)
			{
				await default(NextUpdate);
			}
			if (!renderer.IsRemoved)
			{
				BoundingBox bounds = renderer.LocalBoundingBox;
				BoxCollider collider = visual.AttachComponent<BoxCollider>();
				collider.Size.Value = bounds.Size;
				collider.Offset.Value = bounds.Center;
			}
		});
	}
}
