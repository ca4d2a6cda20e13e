/*
 * Rebuilds the mesh as SubmeshCount colored unit quads, each in its own triangle submesh and
 * spaced 1.5 apart along X; a zero or negative count leaves it empty.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class SubmeshDebug : ProceduralMesh
{
	public readonly Sync<float> Offset;

	public readonly Sync<int> SubmeshCount;

	protected override void UpdateMeshData(MeshX meshx)
	{
		meshx.Clear();
		meshx.HasColors = true;
		for (int i = 0; i < SubmeshCount.Value; i++)
		{
			Quad quad = new Quad(meshx.AddSubmesh<TriangleSubmesh>())
			{
				Size = float2.One
			};
			quad.Position = new float3((float)i * 1.5f, 0f, 0f);
			// Hue steps by 0.1 per submesh and is shifted by Offset.
			quad.Color = new colorX(ColorHSV.Hue((float)i * 0.1f + (float)Offset));
			quad.Update();
		}
		uploadHint[MeshUploadHint.Flag.MetadataChanged] = true;
	}

	protected override void ClearMeshData()
	{
	}
}
