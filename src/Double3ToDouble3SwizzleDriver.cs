/*
 * Drives a double3 field from another double3 field, reordering or repeating components through
 * the indices in X, Y and Z. Each OnChanges call reads Source, builds the swizzled double3 and
 * writes it through the Target drive. DriveFromXYZ wires up such a driver from code.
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
	public class Double3ToDouble3SwizzleDriver : Component
	{
		public RelayRef<IField<double3>> Source;

		public FieldDrive<double3> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		protected override void OnAwake()
		{
			// Defaults 0, 1, 2 pass the source through unchanged.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = 2;
		}

		protected override void OnChanges()
		{
			// Nothing is written until the Target drive is linked.
			if (!Target.IsLinkValid)
			{
				return;
			}
			// An unset Source is treated as default(double3).
			double3 value = Source.Target?.Value ?? default(double3);
			// Example: source (1, 2, 3) with X = 2, Y = 0 and Z = 0 gives (3, 1, 1).
			double3 swizzled = new double3(value[X], value[Y], value[Z]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<double3>>();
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

		public static Double3ToDouble3SwizzleDriver __New()
		{
			return new Double3ToDouble3SwizzleDriver();
		}
	}
	public static class Double3ToDouble3SwizzleDriverExtensions
	{
		public static Double3ToDouble3SwizzleDriver DriveFromXYZ(this IField<double3> field, IField<double3> source, int x = 0, int y = 1, int z = 2)
		{
			// Attaches to the nearest Slot above the target, links both fields, sets the indices
			// and returns the driver.
			Double3ToDouble3SwizzleDriver double3ToDouble3SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Double3ToDouble3SwizzleDriver>(runOnAttachBehavior: true, null);
			double3ToDouble3SwizzleDriver.Source.Target = source;
			double3ToDouble3SwizzleDriver.Target.Target = field;
			double3ToDouble3SwizzleDriver.X.Value = x;
			double3ToDouble3SwizzleDriver.Y.Value = y;
			double3ToDouble3SwizzleDriver.Z.Value = z;
			return double3ToDouble3SwizzleDriver;
		}
	}
}
