/*
 * A generic graphic that hands geometry to a mesh source of type M and keeps a synced material
 * list. PrepareCompute mirrors Materials into the private _materials list, then lets the mesh
 * source prepare its update data. ComputeGraphic then picks a submesh keyed by the first mirrored
 * material, clears the source's geometry and regenerates it over the compute rect. Hit testing
 * accepts every point.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.UIX;

[Category(["UIX/Graphics"])]
[GenericTypes(GenericTypesAttribute.TypeMode.DerivedTypes, new Type[] { typeof(RectMeshSource) })]
public class RectMesh<M> : Graphic where M : RectMeshSource, new()
{
	public readonly M Mesh;

	public readonly SyncAssetList<Material> Materials;

	private SlimList<IAssetProvider<Material>> _materials;

	/// <inheritdoc />
	public override bool RequiresPreGraphicsCompute => false;

	/// <inheritdoc />
	public override void ComputeGraphic(GraphicsChunk.RenderData renderData)
	{
		// Only the first material picks the submesh. An empty list passes null.
		TriangleSubmesh submesh = renderData.GetSubmesh((_materials.Count == 0) ? null : _materials[0], ImageBase.TextureMaterialMapper);
		MeshUploadHint meshUploadHint = default(MeshUploadHint);
		Mesh.GeometryCleared();
		Mesh.GenerateMesh(submesh, RectTransform.LocalComputeRect, ref meshUploadHint);
	}

	public override bool IsPointInside(in float2 point)
	{
		return true;
	}

	/// <inheritdoc />
	public override ValueTask PreGraphicsCompute()
	{
		throw new NotSupportedException();
	}

	/// <inheritdoc />
	public override void PrepareCompute()
	{
		// Entries are overwritten in place or appended, and the loop below trims the excess. For
		// example, with 3 mirrored and 2 synced, indices 0 and 1 are overwritten and index 2 is
		// removed.
		for (int i = 0; i < Materials.Count; i++)
		{
			if (_materials.Count <= i)
			{
				_materials.Add(Materials[i]);
			}
			else
			{
				_materials[i] = Materials[i];
			}
		}
		while (_materials.Count > Materials.Count)
		{
			_materials.RemoveAt(_materials.Count - 1);
		}
		Mesh.PrepareMeshUpdateData();
	}

	/// <inheritdoc />
	protected override void FlagChanges(RectTransform rect)
	{
		rect.MarkChangeDirty();
	}

	/// <inheritdoc />
	protected override void OnDispose()
	{
		_materials.Clear();
		base.OnDispose();
	}
}
