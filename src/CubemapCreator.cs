using Elements.Assets;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.UIX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new string[] { "Wizards" })]
public class CubemapCreator : Component, ICustomInspector
{
	public enum Rotation
	{
		Default,
		Rotate90CW,
		Rotate90CCW,
		Rotate180
	}

	public readonly Sync<Rotation> TopBottomRotation;

	public readonly AssetRef<Texture2D> PosX;

	public readonly AssetRef<Texture2D> NegX;

	public readonly AssetRef<Texture2D> PosY;

	public readonly AssetRef<Texture2D> NegY;

	public readonly AssetRef<Texture2D> PosZ;

	public readonly AssetRef<Texture2D> NegZ;

	private void CreateReference(UIBuilder ui, AssetRef<Texture2D> reference, string name)
	{
		ui.Text(("Wizard.CubemapCreator." + name).AsLocaleKey(), true, null, true);
		ui.Next(name);
		ui.Current.AttachComponent<RefEditor>(true, null).Setup(reference);
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui, null);
		ui.Button("Create", OnCreate);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnCreate(IButton button, ButtonEventData eventData)
	{
		Create(button);
	}

	public void Create(IButton button = null)
	{
		if (PosX.Asset == null || NegX.Asset == null || PosY.Asset == null || NegY.Asset == null || PosZ.Asset == null || NegZ.Asset == null)
		{
			return;
		}
		// Button is null when called from code; otherwise it stays disabled until the cubemap is
		// attached.
		if (button != null)
		{
			button.Enabled = false;
			button.LabelText = LocaleHelper.GetLocalized(this, "General.Creating");
		}
		StartTask(async delegate
		{
			Bitmap2D[] bitmaps = new Bitmap2D[6];
			// Loading the six textures and building the cubemap run off the world thread; the
			// switch back comes before any component is touched.
			await default(ToBackground);
			for (int i = 0; i < 6; i++)
			{
				// Index order matches BitmapCube.Face: 0 PosX, 1 NegX, 2 PosY, 3 NegY, 4 PosZ,
				// 5 NegZ.
				Texture2D texture = i switch
				{
					0 => PosX.Asset, 
					1 => NegX.Asset, 
					2 => PosY.Asset, 
					3 => NegY.Asset, 
					4 => PosZ.Asset, 
					_ => NegZ.Asset, 
				};
				bitmaps[i] = await texture.GetReadableTextureData();
			}
			// Indices 2 and 3 hold PosY and NegY; a 90° setting turns them in opposite directions,
			// while Default leaves both as loaded.
			if (TopBottomRotation.Value == Rotation.Rotate90CCW)
			{
				bitmaps[2] = bitmaps[2].Rotate90(toRight: false);
				bitmaps[3] = bitmaps[3].Rotate90(toRight: true);
			}
			if (TopBottomRotation.Value == Rotation.Rotate90CW)
			{
				bitmaps[2] = bitmaps[2].Rotate90(toRight: true);
				bitmaps[3] = bitmaps[3].Rotate90(toRight: false);
			}
			if (TopBottomRotation.Value == Rotation.Rotate180)
			{
				bitmaps[2] = bitmaps[2].Rotate180();
				bitmaps[3] = bitmaps[3].Rotate180();
			}
			// The faces take the first face's size; each pixel is copied as a color, so faces of
			// other formats convert on the way.
			int size = bitmaps[0].Size.x;
			BitmapCube cubemap = new BitmapCube(size, size, Renderite.Shared.TextureFormat.RGBA32, false, bitmaps[0].Profile);
			for (int f = 0; f < 6; f++)
			{
				for (int y = 0; y < size; y++)
				{
					for (int x = 0; x < size; x++)
					{
						cubemap.SetPixel(x, y, (BitmapCube.Face)f, bitmaps[f].GetPixel(x, y));
					}
				}
			}
			Uri url = await Engine.LocalDB.SaveAssetAsync(cubemap).ConfigureAwait(continueOnCapturedContext: false);
			await default(ToWorld);
			StaticCubemap staticCubemap = Slot.AttachComponent<StaticCubemap>();
			staticCubemap.URL.Value = url;
			if (button != null)
			{
				button.Enabled = true;
				button.LabelText = LocaleHelper.GetLocalized(this, "Wizard.CubemapCreator.Create");
			}
		});
	}
}
