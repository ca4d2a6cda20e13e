/*
 * Draws a wire as a flat strip, two points wide, whose width is interpolated along its length from
 * Width0 to Width1. PrepareMeshData sizes the builder to the step count, UpdateElement sets the
 * segment at a given index, and FinishUpdate applies the builder.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using Renderite.Shared;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Procedural Meshes" })]
public class StripeWireMesh : WireMeshBase
{
	public readonly Sync<float> Width0;

	public readonly Sync<float> Width1;

	private StripBuilder builder;

	private float _width0;

	private float _width1;

	protected override void OnAwake()
	{
		base.OnAwake();
		Width0.Value = 0.01f;
		Width1.Value = 0.01f;
	}

	protected override void PrepareAssetUpdateData()
	{
		base.PrepareAssetUpdateData();
		_width0 = Width0.Value;
		_width1 = Width1.Value;
	}

	protected override void ClearMeshData()
	{
		builder = null;
	}

	protected override void PrepareMeshData(ref bool changedGeometry, in float2 uvScale, in float2 uvOffset, int steps, MeshX meshx)
	{
		_width0 = _width0.FilterInvalid();
		_width1 = _width1.FilterInvalid();
		// Segments are only ever added here, so a builder with more segments than needed is
		// replaced by a new empty one and then grown.
		if (builder == null || builder.SegmentCount > steps)
		{
			if (builder != null)
			{
				builder.Remove();
			}
			builder = new StripBuilder(meshx, 2, SegmentedBuilder.Ends.Open, SegmentedBuilder.Shading.Flat, dualSided: false);
			builder.AutoGenerateUV = true;
			builder.SwapUV = true;
			changedGeometry = true;
		}
		builder.UVScale = uvScale;
		builder.UVOffset = uvOffset;
		// Grows the strip to exactly steps segments; a new builder given 10 steps gets ten
		// segments.
		while (builder.SegmentCount < steps)
		{
			changedGeometry = true;
			builder.AddSegment();
		}
	}

	protected override void UpdateElement(int index, in float3 pos, in floatQ rot, in color color, float lerp)
	{
		// The index has to be below the step count from the latest PrepareMeshData, which sized
		// the builder to exactly that count.
		StripSegment stripSegment = builder[index];
		stripSegment.Position = pos;
		stripSegment.Rotation = rot;
		// Unclamped interpolation: lerp 0.5 between widths 0.01 and 0.03 gives 0.02, and values
		// outside 0 to 1 extend past either end.
		stripSegment.Width = MathX.LerpUnclamped(_width0, _width1, lerp);
		stripSegment.Color = color;
	}

	protected override void FinishUpdate()
	{
		builder.Update();
	}
}
