// Replacement for PhotonDust's orientation and sheet modules: facing a point or the direction of travel,
// the pivot offset, and the texture sheet frame of each particle.
using System;
using Elements.Core;

namespace PhotonDust;

/// <summary>Turns each particle's forward axis toward TargetPoint, keeping its own spin on top.</summary>
public class OrientAtPoint : ParticleAppearanceModule
{
	public float3 TargetPoint;

	public float3 Up = float3.Up;

	internal override void Apply(ref Particle particle)
	{
		float3 toTarget = TargetPoint - particle.position;
		if (toTarget != float3.Zero)
		{
			particle.renderRotation = floatQ.LookRotation(toTarget, Up) * particle.renderRotation;
		}
	}
}

/// <summary>
/// Turns each particle's forward axis along its direction of travel, keeping its own spin on top. Below
/// MinimumVelocity it keeps its rotation; over the next VelocityTransitionRange of speed it turns in fully.
/// </summary>
public class OrientByVelocity : ParticleAppearanceModule
{
	public float3 Up = float3.Up;

	public float MinimumVelocity;

	public float VelocityTransitionRange;

	internal override void Apply(ref Particle particle)
	{
		float speed = particle.Speed;
		if (!(speed > 0f) || speed < MinimumVelocity)
		{
			return;
		}
		float weight = VelocityTransitionRange > 0f ? MathX.Clamp01((speed - MinimumVelocity) / VelocityTransitionRange) : 1f;
		floatQ aligned = floatQ.LookRotation(particle.velocity, Up) * particle.renderRotation;
		particle.renderRotation = weight >= 1f ? aligned : MathX.Slerp(particle.renderRotation, aligned, weight);
	}
}

/// <summary>
/// Renders each particle moved by its pivot (in units of its size, turned with it); without this module
/// pivots are ignored.
/// </summary>
public class PivotModule : ParticleModule
{
	internal override ModuleStage Stage => ModuleStage.Output;
}

/// <summary>Sets each particle's pivot to PivotBaseOffset times its speed.</summary>
public class PivotFromVelocityMagnitude : ParticleAppearanceModule
{
	public float3 PivotBaseOffset;

	internal override void Apply(ref Particle particle) => particle.pivot = PivotBaseOffset * particle.Speed;
}

/// <summary>
/// Picks each particle's tile of a texture sheet of TileGridSize tiles: it runs through the tiles
/// AnimationCycleCount times over the particle's life, through the whole sheet or through one row
/// (RowIndex, or a random row per particle).
/// </summary>
public class TextureSheetAnimator : ParticleAppearanceModule
{
	public int2 TileGridSize = int2.One;

	public float AnimationCycleCount = 1f;

	public TextureSheetAnimationType AnimationType;

	public int RowIndex;

	public bool UseRandomRow = true;

	public bool StartWithRandomOffset;

	internal override void Simulate(Span<Particle> particles, float deltaTime)
	{
		int2 grid = new int2(Math.Max(1, TileGridSize.x), Math.Max(1, TileGridSize.y));
		System.FrameGridSize = grid;
		base.Simulate(particles, deltaTime);
	}

	internal override void Apply(ref Particle particle)
	{
		int columns = Math.Max(1, TileGridSize.x);
		int rows = Math.Max(1, TileGridSize.y);
		// The particle's steady random picks its row and start offset, so they hold over its life.
		float phase = particle.NormalizedAge * AnimationCycleCount + (StartWithRandomOffset ? particle.random : 0f);
		phase -= MathF.Floor(phase);
		int frame;
		switch (AnimationType)
		{
			case TextureSheetAnimationType.WholeSheet:
				frame = Math.Min((int)(phase * columns * rows), columns * rows - 1);
				break;
			case TextureSheetAnimationType.SingleRow:
				int row = UseRandomRow ? Math.Min((int)(particle.random * 7919f) % rows, rows - 1) : Math.Clamp(RowIndex, 0, rows - 1);
				frame = row * columns + Math.Min((int)(phase * columns), columns - 1);
				break;
			default:
				// Any other type shows the first tile.
				frame = 0;
				break;
		}
		particle.frame = (ushort)Math.Min(frame, ushort.MaxValue);
	}
}
