using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// What the laser's cursor shows at its point: an icon, its tint and size, and (for slide cursors)
/// how the icon is turned. Two cursors are the same when all of these match.
/// </summary>
public struct InteractionCursor : IEquatable<InteractionCursor>
{
	/// <summary>
	/// Size of the cursor quad in cursor units, before the size multiplier.
	/// </summary>
	public static readonly float2 DEFAULT_QUAD_IMAGE_SIZE = new float2(1f, 1f);

	public static Uri DEFAULT_ICON => OfficialAssets.Graphics.Icons.Laser.Cursor;

	public static InteractionCursor Default => new InteractionCursor(DEFAULT_ICON, colorX.White);

	public Uri icon;

	public colorX tint;

	public float sizeMultiplier;

	/// <summary>
	/// Rotation of the icon around the laser, in degrees.
	/// </summary>
	public float angle;

	public InteractionCursor(Uri icon, colorX tint, float sizeMultiplier = 1f, float angle = 0f)
	{
		this.icon = icon;
		this.tint = tint;
		this.sizeMultiplier = sizeMultiplier;
		this.angle = angle;
	}

	public bool Equals(InteractionCursor other)
	{
		return icon == other.icon && tint == other.tint && sizeMultiplier == other.sizeMultiplier && angle == other.angle;
	}

	public override bool Equals(object obj)
	{
		return obj is InteractionCursor other && Equals(other);
	}

	public override int GetHashCode()
	{
		return HashCode.Combine(icon, tint, sizeMultiplier, angle);
	}

	public static bool operator ==(InteractionCursor a, InteractionCursor b) => a.Equals(b);

	public static bool operator !=(InteractionCursor a, InteractionCursor b) => !a.Equals(b);

	public override string ToString()
	{
		return $"Cursor {icon} (Tint: {tint}, Size: {sizeMultiplier}, Angle: {angle})";
	}
}
