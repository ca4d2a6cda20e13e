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
		// Button is null when called from code; otherwise it stays disabled until the cubemap is
		// attached.
		if (button != null)
		{
			button.Enabled = false;
			button.LabelText = LocaleHelper.GetLocalized(this, "General.Creating", null, null);
		}
		StartTask(async delegate
		{
			Bitmap2D[] bitmaps = new Bitmap2D[6];
			// Loading and converting six textures runs off the world thread; line 110 switches
			// back before any component is touched.
			await default(ToBackground);
			List<Bitmap2D> pendingConversion = new List<Bitmap2D>();
			for (int i = 0; i < 6; i++)
			{
				// Index order must match the face order used for bitmaps: 0 PosX, 1 NegX, 2 PosY,
				// 3 NegY, 4 PosZ, 5 NegZ.
				Uri file = Engine.Current.AssetManager.GetFile((i switch
				{
					0 => PosX.Asset, 
					1 => NegX.Asset, 
					2 => PosY.Asset, 
					3 => NegY.Asset, 
					4 => PosZ.Asset, 
					_ => NegZ.Asset, 
				}).HashUrl, AuthenticationToken.None);
				Bitmap2D converted = (await RequestReadableBitmapAsync(file)).ConvertTo(Channels);
				bitmaps[i] = converted;
				pendingConversion.Add(converted);
			}
			while (pendingConversion.Count > 0)
			{
				// Removes whichever conversion finishes first, so the loop ends only once all six
				// are done, in any order.
				Task<Bitmap2D> task = await Task.WhenAny(from c in pendingConversion
					select c.WaitConversion());
				pendingConversion.Remove(task.Result);
			}
			// Indices 4 and 5 hold PosZ and NegZ; a 90° setting turns them in opposite directions,
			// while Default leaves both as loaded.
			if (TopBottomRotation.Value == Rotation.Rotate90CCW)
			{
				bitmaps[4] = bitmaps[4].Rotate90(toRight: false);
				bitmaps[5] = bitmaps[5].Rotate90(toRight: true);
			}
			if (TopBottomRotation.Value == Rotation.Rotate90CW)
			{
				bitmaps[4] = bitmaps[4].Rotate90(toRight: true);
				bitmaps[5] = bitmaps[5].Rotate90(toRight: false);
			}
			if (TopBottomRotation.Value == Rotation.Rotate180)
			{
				bitmaps[4] = bitmaps[4].Rotate180();
				bitmaps[5] = bitmaps[5].Rotate180();
			}
			string name = ProtoFluxHelper.CreateUniqueName("Cubemap");
			Engine instance = Engine.Current;
			await default(ToWorld);
			StaticCubemap staticCubemap = Slot.AttachComponent<StaticCubemap>();
			staticCubemap.Slot.Name = name;
			staticCubemap.AssetCreationSlot.Value = Slot;
			staticCubemap.PosX.Target = PosX.Ref;
			staticCubemap.NegX.Target = NegX.Ref;
			staticCubemap.PosY.Target = PosY.Ref;
			staticCubemap.NegY.Target = NegY.Ref;
			staticCubemap.PosZ.Target = PosZ.Ref;
			staticCubemap.NegZ.Target = NegZ.Ref;
			staticCubemap.RunInBackground();
			if (button != null)
			{
				button.Enabled = true;
				button.LabelText = LocaleHelper.GetLocalized(this, "Wizard.CubemapCreator.Create", null, null);
			}
		});
	}
}
