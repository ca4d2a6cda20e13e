// Replacement for Elements.Assets' Arrow: an arrow shape (a tube body and a cone head) of a MeshX.
using System;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>
	/// An arrow from the origin along Vector: a capped tube of BodyRadius, then a cone of HeadRadius
	/// and HeadLength whose tip is at the end of Vector. The body is never shorter than
	/// MinimalBodyLength (the tip then goes past Vector). Vertex colors run from BaseColor to
	/// TopColor along the body; the head has HeadColor.
	/// </summary>
	public class Arrow : MeshXShape
	{
		public float3 Vector = float3.Up;

		public int Sides = 8;

		public float BodyRadius = 0.0025f;

		public float HeadRadius = 0.0075f;

		public float HeadLength = 0.0225f;

		public float MinimalBodyLength;

		public float2 BodyUVScale = float2.One;

		public float2 BodyUVOffset;

		public float2 HeadUVScale = float2.One;

		public float2 HeadUVOffset;

		public colorX BaseColor = colorX.White;

		public colorX TopColor = colorX.White;

		public colorX HeadColor = colorX.White;

		public Arrow(TriangleSubmesh submesh) : base(submesh)
		{
		}

		public override void Update()
		{
			int sides = Math.Max(3, Sides);
			int ring = GridVertexCount(sides, 1, flat: false);
			Allocate(ring * 2 + (sides + 2) * 2, GridTriangleCount(sides, 1) * 2 + sides * 2);
			float length = Vector.Magnitude;
			float3 direction = length > 0f ? Vector / length : float3.Up;
			float body = MathX.Max(length - HeadLength, MinimalBodyLength);
			float tip = body + HeadLength;
			float slope = HeadLength == 0f ? 0f : HeadRadius / HeadLength;
			// Body, base cap, head cone, head base, built along Y.
			WriteGrid(0, 0, sides, 1, false, (u, v) => (Rim(u, v * body, BodyRadius), Rim(u, 0f, 1f)), BodyUVScale, BodyUVOffset);
			int t = GridTriangleCount(sides, 1);
			WriteDisc(ring, t, sides, float3.Zero, float3.Down, f => Rim(f, 0f, BodyRadius), BodyUVScale);
			WriteGrid(ring + sides + 2, t + sides, sides, 1, false, (u, v) => (Rim(u, MathX.Lerp(body, tip, v), HeadRadius * (1f - v)), (Rim(u, 0f, 1f) + float3.Up * slope).Normalized), HeadUVScale, HeadUVOffset);
			WriteDisc(ring * 2 + sides + 2, t * 2 + sides, sides, new float3(0f, body, 0f), float3.Down, f => Rim(f, body, HeadRadius), HeadUVScale);
			floatQ rotation = floatQ.FromToRotation(float3.Up, direction);
			for (int i = vertexStart; i < vertexStart + vertexCount; i++)
			{
				Mesh.RawPositions[i] = rotation * Mesh.RawPositions[i];
				Mesh.RawNormals[i] = rotation * Mesh.RawNormals[i];
			}
			FixWinding();
			Mesh.HasColors = true;
			color baseColor = BaseColor.ToProfile(Mesh.Profile).baseColor;
			color topColor = TopColor.ToProfile(Mesh.Profile).baseColor;
			Array.Fill(Mesh.RawColors, baseColor, vertexStart, sides + 1);
			Array.Fill(Mesh.RawColors, topColor, vertexStart + sides + 1, sides + 1);
			Array.Fill(Mesh.RawColors, baseColor, vertexStart + ring, sides + 2);
			Array.Fill(Mesh.RawColors, HeadColor.ToProfile(Mesh.Profile).baseColor, vertexStart + ring + sides + 2, ring + sides + 2);
		}

		private static float3 Rim(float t, float y, float radius)
		{
			float angle = t * MathF.PI * 2f;
			return new float3(MathF.Cos(angle) * radius, y, MathF.Sin(angle) * radius);
		}
	}
}
