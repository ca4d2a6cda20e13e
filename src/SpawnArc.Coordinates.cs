using Elements.Core;

namespace FenrefenEngine;

public partial class SpawnArc
{
	/// <summary>
	/// The seat of the index in this slot's space. Seats fill arcs of UsersPerArc at Radius around
	/// the slot, in front of it; each further arc is RowHeightOffset higher. With GrowBothSides the
	/// seats alternate right and left of the centre, the first two CenterArcOffset apart; otherwise
	/// they go one way from the centre. The rotation faces the centre, and with TiltUsers also
	/// pitches toward it.
	/// </summary>
	private void GetLocalSpawnCoordinates(int index, out float3 point, out floatQ rotation)
	{
		int row = index / UsersPerArc.Value;
		int seat = index % UsersPerArc.Value;
		float angle;
		if (GrowBothSides.Value)
		{
			float side = seat % 2 == 0 ? 1f : -1f;
			angle = side * (CenterArcOffset.Value * 0.5f + (float)(seat / 2) * ArcSlotOffset);
		}
		else
		{
			angle = (float)seat * ArcSlotOffset;
		}
		float3 direction = floatQ.AxisAngle(float3.Up, angle) * float3.Forward;
		point = direction * Radius.Value + float3.Up * ((float)row * RowHeightOffset.Value);
		float3 facing = TiltUsers.Value ? -point : -direction;
		rotation = floatQ.LookRotation(facing.Normalized, float3.Up);
	}
}
