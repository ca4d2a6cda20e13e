using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Packs up to four textures into the channels of one: each input's red channel (the value of a
/// grayscale map) becomes the output's R, G, B or A. A missing input leaves its channel black, or
/// opaque for alpha. The reverse of <see cref="TextureUnpackingWizard"/>.
/// </summary>
[Category(new string[] { "Wizards" })]
public class TexturePackingWizard : Component, IDeveloperInterface, ICustomInspector
{
	[Section("Input Textures", false)]
	public readonly AssetRef<ITexture2D> RTexture;

	public readonly AssetRef<ITexture2D> GTexture;

	public readonly AssetRef<ITexture2D> BTexture;

	public readonly AssetRef<ITexture2D> ATexture;

	/// <summary>
	/// The output's size; without it the largest input's size.
	/// </summary>
	[Section("Processing Options", false)]
	public readonly Sync<int2?> ResolutionOverride;

	[Section("Output Texture", false)]
	public readonly AssetRef<ITexture2D> PackedTexture;

	public readonly RawOutput<bool> IsProcessing;

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui, null);
		ui.Button("Inspector.Wizard.PackTexture".AsLocaleKey(), OnPack);
	}

	[SyncMethod(typeof(Action), new string[] { })]
	public void PackTextures()
	{
		StartTask(Process);
	}

	private async Task Process()
	{
		await default(ToWorld);
		IsProcessing.Value = true;
		try
		{
			Bitmap2D[] inputs = new Bitmap2D[4];
			AssetRef<ITexture2D>[] refs = { RTexture, GTexture, BTexture, ATexture };
			int2 size = int2.Zero;
			for (int i = 0; i < 4; i++)
			{
				if (refs[i].Asset is Texture2D texture)
				{
					inputs[i] = await texture.GetOriginalTextureData();
					size = new int2(MathX.Max(size.x, inputs[i].Size.x), MathX.Max(size.y, inputs[i].Size.y));
				}
			}
			await default(ToWorld);
			size = ResolutionOverride.Value ?? size;
			if (size.x <= 0 || size.y <= 0)
			{
				return;
			}
			Slot assetsSlot = World.AssetsSlot.FindChildOrAdd("Packed Textures", true);
			await default(ToBackground);
			Bitmap2D output = new Bitmap2D(size.x, size.y, TextureFormat.RGBA32, mipMaps: true, ColorProfile.Linear);
			output.ForEachPixelUV((float2 uv) => new color(Channel(inputs[0], uv, 0f), Channel(inputs[1], uv, 0f), Channel(inputs[2], uv, 0f), Channel(inputs[3], uv, 1f)));
			output.GenerateMipMaps();
			Uri asset = await Engine.LocalDB.SaveAssetAsync(output, "webp", int.MaxValue, true).ConfigureAwait(false);
			await default(ToWorld);
			PackedTexture.Target = assetsSlot.AttachTexture(asset, true, false, false, false, TextureWrapMode.Repeat, null);
		}
		finally
		{
			await default(ToWorld);
			IsProcessing.Value = false;
		}
	}

	private static float Channel(Bitmap2D input, float2 uv, float missing)
	{
		return input == null ? missing : input.SampleUV(in uv).r;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnPack(IButton button, ButtonEventData eventData)
	{
		// Disabled while packing, so a second press cannot start an overlapping run.
		button.Enabled = false;
		StartTask(async delegate
		{
			try
			{
				await Process();
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception packing textures\n" + ex);
			}
			await default(ToWorld);
			button.Enabled = true;
		});
	}
}
