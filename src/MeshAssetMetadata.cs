/*
 * Publishes statistics of a referenced mesh's data as outputs: vertex, triangle, point, submesh,
 * bone and blendshape counts, plus which vertex attributes are present. OnAwake subscribes to
 * asset updates, so OnChanges, which recomputes every output, runs when the mesh loads or changes.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Utility" })]
public class MeshAssetMetadata: Component
{
	public readonly AssetRef<Mesh> Mesh;

	public readonly RawOutput<int> VertexCount;

	public readonly RawOutput<int> TriangleCount;

	public readonly RawOutput<int> PointCount;

	public readonly RawOutput<int> SubmeshCount;

	public readonly RawOutput<int> BoneCount;

	public readonly RawOutput<int> BlendshapeCount;

	public readonly RawOutput<bool> HasNormals;

	public readonly RawOutput<bool> HasTangents;

	public readonly RawOutput<bool> HasVertexColors;

	public readonly RawOutput<bool> HasUV0s;

	public readonly RawOutput<bool> HasUV1s;

	public readonly RawOutput<bool> HasUV2s;

	public readonly RawOutput<bool> HasUV3s;

	protected override void OnAwake()
	{
		base.OnAwake();
		Mesh.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Counts fall back to -1 when either the asset or its data is missing, so an absent mesh
		// is distinguishable from one with zero vertices.
		VertexCount.Value = (Mesh.Asset?.Data?.VertexCount ?? (-1));
		TriangleCount.Value = (Mesh.Asset?.Data?.TotalTriangleCount ?? (-1));
		PointCount.Value = (Mesh.Asset?.Data?.TotalPointCount ?? (-1));
		SubmeshCount.Value = (Mesh.Asset?.Data?.SubmeshCount ?? (-1));
		BoneCount.Value = (Mesh.Asset?.Data?.BoneCount ?? (-1));
		BlendshapeCount.Value = (Mesh.Asset?.Data?.BlendShapeCount ?? (-1));
		// Attribute flags fall back to false instead, so a missing mesh reads the same as one that
		// lacks the attribute.
		HasNormals.Value = (Mesh.Asset?.Data?.HasNormals).GetValueOrDefault();
		HasTangents.Value = (Mesh.Asset?.Data?.HasTangents).GetValueOrDefault();
		HasVertexColors.Value = (Mesh.Asset?.Data?.HasColors).GetValueOrDefault();
		HasUV0s.Value = (Mesh.Asset?.Data?.HasUV0s).GetValueOrDefault();
		HasUV1s.Value = (Mesh.Asset?.Data?.HasUV1s).GetValueOrDefault();
		HasUV2s.Value = (Mesh.Asset?.Data?.HasUV2s).GetValueOrDefault();
		HasUV3s.Value = (Mesh.Asset?.Data?.HasUV3s).GetValueOrDefault();
	}
}
