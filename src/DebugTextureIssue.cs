/*
 * On attach, a task creates 50 by 50 textures of 4x4 pixels colored through RandomX.RGB. It saves
 * each one to the local database on a background thread, then switches back to the world thread to
 * add a quad slot at position (i, j) that shows it.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugTextureIssue : Component
{
	protected override void OnAttach()
	{
		base.OnAttach();
		StartTask(async delegate
		{
			for (int i = 0; i < 50; i++)
			{
				for (int j = 0; j < 50; j++)
				{
					await default(ToBackground);
					Bitmap2D bitmap = new Bitmap2D(4, 4, TextureFormat.RGBA64);
					bitmap.ForEachPixelUV((float2 uv) => RandomX.RGB.baseColor);
					Uri uri = await base.Engine.LocalDB.SaveAssetAsync(bitmap, "webp");
					await default(ToWorld);
					Slot quadSlot = base.Slot.AddSlot($"{i} - {j}");
					quadSlot.LocalPosition = new float3(i, j, 0f);
					ImageImporter.CreateQuad(quadSlot, SlotAssets.AttachTexture(quadSlot, uri));
				}
			}
		});
	}
}
