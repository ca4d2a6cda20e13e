/*
 * Drives a double3 field from a double2 field: output x, y and z each take the source element at
 * the index held in X, Y or Z. OnChanges builds the double3 and writes it through the Target
 * drive. DriveFromXY attaches a configured driver beside the target field.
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
	public class Double2ToDouble3SwizzleDriver : Component
	{
		public RelayRef<IField<double2>> Source;

		public FieldDrive<double3> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		protected override void OnAwake()
		{
			// x and y copy straight through; Z starts at -1, as in the defaults of DriveFromXY.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = -1;
		}

		protected override void OnChanges()
		{
			if (!Target.IsLinkValid)
			{
				return;
			}
			// With no source linked, default(double2) is used as input.
			double2 value = Source.Target?.Value ?? default(double2);
			// Example: source (1.5, 2.5) with X = 1 and Y = 0 gives output x = 2.5 and y = 1.5.
			double3 swizzled = new double3(value[X], value[Y], value[Z]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<double2>>();
			Target = new FieldDrive<double3>();
			X = new Sync<int>();
			Y = new Sync<int>();
			Z = new Sync<int>();
		}

		/// <summary>
		/// With three components the indices stop at 7; any other index throws
		/// ArgumentOutOfRangeException.
		/// </summary>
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

		public static Double2ToDouble3SwizzleDriver __New()
		{
			return new Double2ToDouble3SwizzleDriver();
		}
	}
	public static class Double2ToDouble3SwizzleDriverExtensions
	{
		public static Double2ToDouble3SwizzleDriver DriveFromXY(this IField<double3> field, IField<double2> source, int x = 0, int y = 1, int z = -1)
		{
			Double2ToDouble3SwizzleDriver double2ToDouble3SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Double2ToDouble3SwizzleDriver>(runOnAttachBehavior: true, null);
			double2ToDouble3SwizzleDriver.Source.Target = source;
			double2ToDouble3SwizzleDriver.Target.Target = field;
			double2ToDouble3SwizzleDriver.X.Value = x;
			double2ToDouble3SwizzleDriver.Y.Value = y;
			double2ToDouble3SwizzleDriver.Z.Value = z;
			return double2ToDouble3SwizzleDriver;
		}
	}
}
