using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

public partial class LightningMesh
{
	/// <summary>
	/// Builds one bolt of the level from one point to another: a jagged path of the level's
	/// segments, each point but the ends pushed aside by a random offset, narrowing from the start
	/// width to the end width (times widthScale). Then the next level's bolts branch off it, each
	/// from a random point of it, reaching a random part of the way on with a random offset.
	/// </summary>
	private void GenerateStrike(RandomXGenerator random, List<StrikeProperties> strikes, int level, float widthScale, float3 from, float3 to, ref bool added)
	{
		StrikeProperties strike = strikes[level];
		if (level == 0)
		{
			for (int i = 1; i < strikes.Count; i++)
			{
				strikes[i].Begin();
			}
		}
		ProfileSegmentedBuilder builder = strike.NextBuilder(meshx, _points, _topology, _ends, _shading, _dualSided, ref added);
		int count = strike._segments + 1;
		while (builder.SegmentCount < count)
		{
			builder.AddSegment();
		}
		while (builder.SegmentCount > count)
		{
			builder.RemoveLastSegment();
		}
		builder.AutoOrientSegments = true;
		float3 direction = to - from;
		for (int i = 0; i < count; i++)
		{
			float t = (float)i / (count - 1);
			float3 position = from + direction * t;
			if (i > 0 && i < count - 1)
			{
				position += RandomPerpendicular(random, direction) * random.Range(strike._minOffset, strike._maxOffset);
			}
			ProfileSegment segment = builder[i];
			segment.Position = position;
			// The profile spans -1..1, so the scale is half the width.
			segment.Scale = MathX.Lerp(strike._startWidth, strike._endWidth, t) * widthScale * 0.5f;
		}
		builder.Update();
		if (level + 1 >= strikes.Count)
		{
			return;
		}
		for (int c = 0; c < strike._childCount; c++)
		{
			float3 start = builder[(int)random.Range(0f, count - 1)].Position;
			float3 target = start + direction * random.Range(strike._minChildTargetDistanceRatio, strike._maxChildTargetDistanceRatio) + RandomPerpendicular(random, direction) * random.Range(strike._minChildTargetOffset, strike._maxChildTargetOffset);
			GenerateStrike(random, strikes, level + 1, widthScale, start, target, ref added);
		}
	}

	// A random unit direction at a right angle to the given one.
	private static float3 RandomPerpendicular(RandomXGenerator random, in float3 direction)
	{
		float3 v = MathX.Cross(direction, new float3(random.Range(-1f, 1f), random.Range(-1f, 1f), random.Range(-1f, 1f)));
		return v.SqrMagnitude > 1E-12f ? v.Normalized : float3.Zero;
	}
}
