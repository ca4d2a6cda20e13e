using Elements.Assets;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Sets the channel flags of a mesh upload hint from what a mesh holds.
/// </summary>
public static class MeshUploadHintHelper
{
	/// <summary>
	/// Flags every channel the mesh has, clearing the others.
	/// </summary>
	public static void SetFromMesh(ref MeshUploadHint hint, MeshX mesh)
	{
		hint[MeshUploadHint.Flag.Positions] = true;
		hint[MeshUploadHint.Flag.Normals] = mesh.HasNormals;
		hint[MeshUploadHint.Flag.Tangents] = mesh.HasTangents;
		hint[MeshUploadHint.Flag.Colors] = mesh.HasColors;
		hint[MeshUploadHint.Flag.UV0] = mesh.HasUV0s;
		hint[MeshUploadHint.Flag.UV1] = mesh.HasUV1s;
		hint[MeshUploadHint.Flag.UV2] = mesh.HasUV2s;
		hint[MeshUploadHint.Flag.UV3] = mesh.HasUV3s;
		hint[MeshUploadHint.Flag.BoneWeights] = mesh.HasBoneBindings;
		hint[MeshUploadHint.Flag.Blendshapes] = mesh.BlendShapeCount > 0;
	}

	/// <summary>
	/// Clears the flags of channels the mesh doesn't have, keeping the others as they are.
	/// </summary>
	public static void ResetUnusedChannels(ref MeshUploadHint hint, MeshX mesh)
	{
		hint[MeshUploadHint.Flag.Normals] &= mesh.HasNormals;
		hint[MeshUploadHint.Flag.Tangents] &= mesh.HasTangents;
		hint[MeshUploadHint.Flag.Colors] &= mesh.HasColors;
		hint[MeshUploadHint.Flag.UV0] &= mesh.HasUV0s;
		hint[MeshUploadHint.Flag.UV1] &= mesh.HasUV1s;
		hint[MeshUploadHint.Flag.UV2] &= mesh.HasUV2s;
		hint[MeshUploadHint.Flag.UV3] &= mesh.HasUV3s;
		hint[MeshUploadHint.Flag.BoneWeights] &= mesh.HasBoneBindings;
		hint[MeshUploadHint.Flag.Blendshapes] &= mesh.BlendShapeCount > 0;
	}
}
