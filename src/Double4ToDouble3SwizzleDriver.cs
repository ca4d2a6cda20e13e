/*
 * Drives a double3 field from a double4 field by picking three of the source's four elements
 * through the indices in X, Y and Z. OnChanges writes the picked values through the Target drive.
 * DriveFromXYZW attaches and configures a driver with those three indices.
 */
using Elements.Core;
using FenrefenEngine.CommonAvatar;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using FenrefenEngine.Store;
using ProtoFlux.Core;
using System;

#pragma warning disable CS1591

namespace FenrefenEngine
{
	[Category("Relations/Swizzle Drivers")]
	public class Double4ToDouble3SwizzleDriver : Component
	{
		public RelayRef<IField<double4>> Source;

		public FieldDrive<double3> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		protected override void OnAwake()
		{
			// The defaults take source x, y and z and leave out w.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = 2;
		}

		protected override void OnChanges()
		{
			// Skips the update while the drive is not linked.
			if (!Target.IsLinkValid)
			{
				return;
			}
			// A missing source reads as default(double4).
			double4 value = Source.Target?.Value ?? default(double4);
			// Example: source (1, 2, 3, 4) with X = 3, Y = 2 and Z = 1 gives (4, 3, 2).
			double3 swizzled = new double3(value[X], value[Y], value[Z]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<double4>>();
			Target = new FieldDrive<double3>();
			X = new Sync<int>();
			Y = new Sync<int>();
			Z = new Sync<int>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			return index switch
			{
				0 => persistent, 
				1 => updateOrder, 
				2 => EnabledField, 
				3 => Source, 
				4 => Target, 
				5 => X, 
				6 => Y, 
				7 => Z, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static Double4ToDouble3SwizzleDriver __New()
		{
			return new Double4ToDouble3SwizzleDriver();
		}
	}
	public static class Double4ToDouble3SwizzleDriverExtensions
	{
		/// <summary>
		/// Takes only three indices, since the output has three components; the source's fourth
		/// element is reached by passing 3.
		/// </summary>
		public static Double4ToDouble3SwizzleDriver DriveFromXYZW(this IField<double3> field, IField<double4> source, int x = 0, int y = 1, int z = 2)
		{
			Double4ToDouble3SwizzleDriver double4ToDouble3SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Double4ToDouble3SwizzleDriver>(runOnAttachBehavior: true, null);
			double4ToDouble3SwizzleDriver.Source.Target = source;
			double4ToDouble3SwizzleDriver.Target.Target = field;
			double4ToDouble3SwizzleDriver.X.Value = x;
			double4ToDouble3SwizzleDriver.Y.Value = y;
			double4ToDouble3SwizzleDriver.Z.Value = z;
			return double4ToDouble3SwizzleDriver;
		}
	}
}
