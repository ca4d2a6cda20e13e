using System.Threading.Tasks;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class GripPoseReference
{
	/// <summary>
	/// From the hand's root to where its fingers start, in the grip's space: its length is the
	/// hand's size, its direction where the fingers point.
	/// </summary>
	public float3 LocalFingerVector => LocalFingerStartPosition - (IsLeft ? LHAND_ROOT_POS : RHAND_ROOT_POS);

	/// <summary>
	/// Guesses, in the tool's space, where a hand of the side holds the tool: the fingers point
	/// along the tool's tip ray (see ComputeHeuristicsTip; the tool's own tip when none is found),
	/// starting at the point of that line nearest the center of the tool's bounds, with the hand's
	/// right side to the tool's right. The scale is left at one.
	/// </summary>
	public static async Task<(float3 position, floatQ rotation, float3 scale)> ComputeHeuristicReferencePose(ITool tooltip, Chirality side)
	{
		Slot space = tooltip.Slot;
		Ray ray = await ComputeHeuristicsTip(tooltip) ?? new Ray(tooltip.Tip, tooltip.TipForward);
		float3 tip = space.GlobalPointToLocal(ray.origin);
		float3 direction = space.GlobalDirectionToLocal(ray.direction).Normalized;
		BoundingBox bounds = space.ComputeBoundingBox(false, space);
		float3 center = bounds.IsValid ? bounds.Center : tip;
		float3 grip = tip + direction * MathX.Dot(center - tip, direction);
		bool left = side == Chirality.Left;
		float3 fingers = left ? LHAND_FINGERS_POS : RHAND_FINGERS_POS;
		float3 forward = (fingers - (left ? LHAND_ROOT_POS : RHAND_ROOT_POS)).Normalized;
		float3 right = left ? LHAND_RIGHT_DIR : RHAND_RIGHT_DIR;
		// The hand's frame (forward along the fingers, up across them and its right) is turned
		// onto the tool's (forward along the ray, the tool's up).
		floatQ hand = floatQ.LookRotation(forward, MathX.Cross(forward, right));
		floatQ rotation = floatQ.LookRotation(direction, float3.Up) * hand.Inverted;
		return (grip - rotation * fingers, rotation, float3.One);
	}
}
