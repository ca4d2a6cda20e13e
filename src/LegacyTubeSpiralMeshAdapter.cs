/*
 * Drives a spiral's end point and coil count from Length and UpwardTrend on each change, writing
 * only through drive links that are valid.
 */
using Elements.Assets;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine
{
	[Category(new string[]
	{
		"Hidden"
	})]
	public class LegacyTubeSpiralMeshAdapter : Component
	{
		public readonly Sync<float> UpwardTrend;

		public readonly Sync<float> Length;

		public readonly FieldDrive<float3> EndPoint;

		public readonly FieldDrive<float> CoilCount;

		protected override void OnChanges()
		{
			base.OnChanges();
			// The end point rises straight up by Length times UpwardTrend.
			float height = UpwardTrend.Value * Length.Value;
			if (EndPoint.IsLinkValid)
			{
				EndPoint.Target.Value = new float3(0f, height, 0f);
			}
			if (CoilCount.IsLinkValid)
			{
				// Dividing by 2π gives one coil per 2π of Length, so a Length of 12.566 yields 2
				// coils.
				CoilCount.Target.Value = Length.Value / 6.2831855f;
			}
		}
	}
}
