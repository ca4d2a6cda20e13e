/*
 * Maps a continuous Position onto two neighbouring textures from Textures plus a blend factor. It
 * writes them into whichever drive targets are linked. The whole part of Position selects the
 * first texture, wrapping around the list, and the next index, also wrapped, gives the second. The
 * fractional part becomes the blend.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[GenericTypes(new Type[]
{
	typeof(ITexture2D),
	typeof(Texture2D),
	typeof(VideoTexture),
	typeof(Texture3D)
})]
[Category("Utility")]
public class MultiTextureFader<A> : Component where A : class, ITexture
{
	public readonly DriveRef<AssetRef<A>> FirstTexture;

	public readonly DriveRef<AssetRef<A>> SecondTexture;

	public readonly FieldDrive<float> Lerp;

	public readonly Sync<float> Position;

	public readonly SyncAssetList<A> Textures;

	protected override void OnChanges()
	{
		IAssetProvider<A> firstTexture = null;
		IAssetProvider<A> secondTexture = null;
		float blend;
		if (Textures.Count > 0)
		{
			// The extra + Count and % Count make negative positions wrap. With Count 3 and
			// Position -0.5: -0.5 % 3 = -0.5, floor gives -1, +3 gives 2, so the indices are 2 and
			// 0. Position 4.25 gives 1.25, then 1, so the indices are 1 and 2.
			int firstIndex = ((int)Math.Floor(Position.Value % (float)Textures.Count) + Textures.Count) % Textures.Count;
			firstTexture = Textures[firstIndex % Textures.Count];
			secondTexture = Textures[(firstIndex + 1) % Textures.Count];
		}
		blend = Position.Value.Frac();
		// On an essentially whole position the second texture is cleared and the blend snaps to 0,
		// so only the first texture shows.
		if (blend.Approximately(0f, 1E-06f))
		{
			blend = 0f;
			secondTexture = null;
		}
		// Each output is written only when linked, so any subset of the three drives may be
		// connected.
		if (FirstTexture.IsLinkValid)
		{
			FirstTexture.Target.Target = firstTexture;
		}
		if (SecondTexture.IsLinkValid)
		{
			SecondTexture.Target.Target = secondTexture;
		}
		if (Lerp.IsLinkValid)
		{
			Lerp.Target.Value = blend;
		}
	}
}
