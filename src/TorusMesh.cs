/*
 * Generates a torus mesh from synced segment counts, radii and UV scale. PrepareAssetUpdateData
 * copies the clamped segment counts into private fields, and UpdateMeshData then reads those
 * fields. The Torus shape is replaced only when those counts differ from the current one, while
 * radii and UV scale are pushed to it and recomputed on every update.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class TorusMesh : ProceduralMesh
{
	public readonly Sync<int> MinorSegments;

	public readonly Sync<int> MajorSegments;

	public readonly Sync<float> MajorRadius;

	public readonly Sync<float> MinorRadius;

	public readonly Sync<float2> UVScale;

	private Torus torus;

	private int _minorSegments;

	private int _majorSegments;

	protected override void OnAwake()
	{
		base.OnAwake();
		MinorSegments.Value = 16;
		MajorSegments.Value = 64;
		MajorRadius.Value = 0.5f;
		MinorRadius.Value = 0.1f;
		UVScale.Value = float2.One;
	}

	protected override void PrepareAssetUpdateData()
	{
		// A ring needs at least three segments, so a value of 0 or 2 becomes 3.
		_minorSegments = MathX.Max(3, MinorSegments.Value);
		_majorSegments = MathX.Max(3, MajorSegments.Value);
	}

	protected override void ClearMeshData()
	{
		torus = null;
	}

	protected override void UpdateMeshData(MeshX meshx)
	{
		bool topologyChanged = false;
		if (torus == null || torus.MinorSegments != _minorSegments || torus.MajorSegments != _majorSegments)
		{
			torus?.Remove();
			torus = new Torus(meshx, _minorSegments, _majorSegments);
			topologyChanged = true;
		}
		torus.MinorRadius = MinorRadius;
		torus.MajorRadius = MajorRadius;
		torus.UVScale = UVScale;
		torus.Update();
		// Topology is flagged only when the torus was recreated, so radius-only edits leave the
		// flag false.
		uploadHint[MeshUploadHint.Flag.Topology] = topologyChanged;
	}
}
