using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class MultiLineMesh
{
	public partial class Line
	{
		/// <summary>
		/// Sweeps the line's profile through its points (the snapshot PrepareForUpload took). The
		/// builder is made anew when the profile settings changed or clearMesh asks every line to
		/// rebuild. Point offsets, when given, replace the profile (unscaled when absolute).
		/// </summary>
		internal void RunUpload(MeshX meshx, ref bool clearMesh)
		{
			bool customProfile = _pointOffsets.count > 0;
			int points = customProfile ? _pointOffsets.count : _points;
			if (clearMesh || _uploadPointOffsets || _profileBuilder == null || _profileBuilder.Points != points || _profileBuilder.EndsType != _ends || _profileBuilder.ShadingType != _shading || _profileBuilder.DualSided != _dualSided || _builtTopology != _topology)
			{
				_profileBuilder?.Remove();
				if (customProfile)
				{
					float2[] profile = new float2[points];
					for (int i = 0; i < points; i++)
					{
						profile[i] = _pointOffsets[i].xy;
					}
					_profileBuilder = new ProfileSegmentedBuilder(meshx, profile, _ends, _shading);
				}
				else
				{
					_profileBuilder = new ProfileSegmentedBuilder(meshx, _points, _topology, _ends, _shading, _dualSided);
				}
				_builtTopology = _topology;
			}
			ProfileSegmentedBuilder builder = _profileBuilder;
			while (builder.SegmentCount < _pointCount)
			{
				builder.AddSegment();
			}
			while (builder.SegmentCount > _pointCount)
			{
				builder.RemoveLastSegment();
			}
			// Without orientations the segments face along the line.
			builder.AutoOrientSegments = _orientations.count == 0;
			builder.AutoGenerateUV = PreciseUV.Value;
			builder.UVScale = ScaleUVByCircumference.Value ? UVScale.Value * new float2(2f * MathX.PI * _scale, 1f) : UVScale.Value;
			for (int i = 0; i < _pointCount; i++)
			{
				ProfileSegment segment = builder[i];
				segment.Position = _positions[i];
				segment.Scale = customProfile && _absolutePointOffsets ? 1f : _scale * _scales.GetElement(i, 1f);
				if (_orientations.count > 0)
				{
					segment.Rotation = _orientations.GetElement(i, floatQ.Identity);
				}
				segment.Color = new colorX(_colors.GetElement(i, _color), _profile);
			}
			builder.Update();
		}

		private SegmentedBuilder.Topology _builtTopology;
	}
}
