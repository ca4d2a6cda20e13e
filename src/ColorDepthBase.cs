/*
 * Builds a mesh from a depth texture and an optional color texture, and leaves the layout to
 * subclasses. PrepareAssetUpdateData copies the synced angles (converted to radians), the depth
 * scale and offset, and the projection into fields. UpdateMeshDataAsync then moves to a background
 * thread, read-locks the textures, hands their pixel data to the subclass's UpdateMesh, releases
 * the locks and calls FinishMesh. Subclasses place pixels through ComputePoint or ForEachPoint,
 * which read those copied fields and the field-of-view tangents computed just before UpdateMesh.
 */
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public abstract class ColorDepthBase : ProceduralMesh
{
	public readonly AssetRef<Texture2D> ColorTexture;

	public readonly AssetRef<Texture2D> DepthTexture;

	public readonly Sync<PointProjection> Projection;

	public readonly Sync<float> HorizontalAngle;

	public readonly Sync<float> VerticalAngle;

	public readonly Sync<float> DepthOffset;

	public readonly Sync<float> DepthScale;

	protected float _horAngle;

	protected float _verAngle;

	protected float _depthOffset;

	protected float _depthScale;

	private PointProjection _projection;

	private float2 _tanOfFOV;

	// One object serves as the owner key for both textures' read locks, so each release uses the
	// same key as its request.
	private object textureLock = new object();

	protected override bool UseAsyncUpdate => true;

    protected abstract void UpdateMesh(MeshX meshx, Bitmap2D depthData, Bitmap2D colorData, ref bool geometryChanged);

    protected abstract void FinishMesh(MeshX meshx);

    protected override void OnAwake()
	{
		base.OnAwake();
		// With 45 degrees from the center to each edge, the perspective tangent is 1, so an edge
		// pixel lands at x = ±distance.
		HorizontalAngle.Value = 45f;
		VerticalAngle.Value = 45f;
		DepthScale.Value = 1f;
	}

	protected override void PrepareAssetUpdateData()
	{
		// Angles are kept in radians, so 45 degrees becomes about 0.785.
		_horAngle = (float)HorizontalAngle * ((float)Math.PI / 180f);
		_verAngle = (float)VerticalAngle * ((float)Math.PI / 180f);
		_depthOffset = (float)DepthOffset;
		_depthScale = (float)DepthScale;
		_projection = (PointProjection)Projection;
	}

	protected override async Task UpdateMeshDataAsync(MeshX meshx)
	{
		Texture2D depthTex = DepthTexture.Asset;
		// Without a depth texture the mesh is left as it was.
		if (depthTex == null)
		{
			return;
		}
		// Everything after this point runs on a background thread.
		await default(ToBackground);
		Texture2D colorTex = ColorTexture.Asset;
		Bitmap2D depthData = null;
		Bitmap2D colorData = null;
		await depthTex.RequestReadLock(this.textureLock);
		depthData = await depthTex.GetReadableTextureData();
		// When the depth data can't be read, the mesh is cleared and a structure change is
		// flagged. The color texture isn't locked yet, so only the depth lock is released.
		if (depthData == null)
		{
			depthTex.ReleaseReadLock(this.textureLock);
			uploadHint[MeshUploadHint.Flag.StructureChangeDebug] = true;
			meshx.Clear();
			return;
		}
		if (colorTex != null)
		{
			await colorTex.RequestReadLock(this.textureLock);
			colorData = await colorTex.GetReadableTextureData();
		}
		// The tangents are computed here, after the radians were set, because ComputePoint's
		// perspective branch multiplies centered uv by them.
		_tanOfFOV = MathX.Tan(new float2(_horAngle, _verAngle));
		bool geometryChanged = false;
		UpdateMesh(meshx, depthData, colorData, ref geometryChanged);
		// The locks are released only after UpdateMesh, which reads the bitmaps; FinishMesh runs
		// without them held.
		depthTex.ReleaseReadLock(this.textureLock);
		colorTex?.ReleaseReadLock(this.textureLock);
		FinishMesh(meshx);
		uploadHint[MeshUploadHint.Flag.StructureChangeDebug] = geometryChanged;
	}

	protected override void ClearMeshData()
	{
	}

	/// <summary>
	/// Where the depth pixel at uv (0..1 across the texture) lies: its depth (times DepthScale
	/// plus DepthOffset) along the pixel's ray, forward being +Z. The angles reach from the center
	/// to the edges: perspective spreads the rays over their tangents, spherical over the angles.
	/// </summary>
	protected float3 ComputePoint(in float2 uv, float depth)
	{
		float distance = depth * _depthScale + _depthOffset;
		// uv in 0..1 maps to -1..1. With default settings, uv (0.75, 0.5) and depth 2 give
		// centered (0.5, 0) and perspective point (1, 0, 2).
		float2 centered = uv * 2f - float2.One;
		if (_projection == PointProjection.Spherical)
		{
			float longitude = centered.x * _horAngle;
			float latitude = centered.y * _verAngle;
			// The cosine of the latitude shrinks the horizontal circle, so the direction has unit
			// length before it is scaled by distance.
			float ring = MathX.Cos(latitude);
			return new float3(MathX.Sin(longitude) * ring, MathX.Sin(latitude), MathX.Cos(longitude) * ring) * distance;
		}
		return new float3(centered * _tanOfFOV, 1f) * distance;
	}

	/// <summary>The point of each depth pixel with its color (white without a color texture).</summary>
	protected void ForEachPoint(Bitmap2D depthData, Bitmap2D colorData, Action<int, float3, color> point)
	{
		int2 size = depthData.Size;
		for (int y = 0; y < size.y; y++)
		{
			for (int x = 0; x < size.x; x++)
			{
				// Pixels are sampled at their centers: in a 4-wide texture, x = 0 gives u = 0.125,
				// never exactly 0 or 1.
				float2 uv = new float2((x + 0.5f) / size.x, (y + 0.5f) / size.y);
				// The index is row-major, and only the red channel is read as depth.
				point(y * size.x + x, ComputePoint(uv, depthData.GetPixel(x, y).r), colorData?.SampleUV(uv) ?? color.White);
			}
		}
	}
}
