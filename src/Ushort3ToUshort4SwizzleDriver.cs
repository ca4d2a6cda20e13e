/*
 * Drives a ushort4 field from a ushort3 field: output X, Y, Z and W each copy the source element
 * at the index stored in the matching Sync. Every OnChanges call reads Source, swizzles it and
 * writes the result through the Target drive. DriveFromXYZ attaches and sets up a driver in one
 * step.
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
	public class Ushort3ToUshort4SwizzleDriver : Component
	{
		public RelayRef<IField<ushort3>> Source;

		public FieldDrive<ushort4> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		public Sync<int> W;

		protected override void OnAwake()
		{
			// The first three outputs copy the source in order by default; W starts at -1, as in
			// DriveFromXYZ.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = 2;
			W.Value = -1;
		}

		protected override void OnChanges()
		{
			// An unlinked drive means there is no field to write, so the method stops here.
			if (!Target.IsLinkValid)
			{
				return;
			}
			ushort3 value = Source.Target?.Value ?? default(ushort3);
			// Example: source (4, 5, 6) with X = 1, Y = 2 and Z = 0 gives (5, 6, 4) in the first
			// three outputs.
			ushort4 swizzled = new ushort4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<ushort3>>();
			Target = new FieldDrive<ushort4>();
			X = new Sync<int>();
			Y = new Sync<int>();
			Z = new Sync<int>();
			W = new Sync<int>();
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
				8 => W, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static Ushort3ToUshort4SwizzleDriver __New()
		{
			return new Ushort3ToUshort4SwizzleDriver();
		}
	}
	public static class Ushort3ToUshort4SwizzleDriverExtensions
	{
		public static Ushort3ToUshort4SwizzleDriver DriveFromXYZ(this IField<ushort4> field, IField<ushort3> source, int x = 0, int y = 1, int z = 2, int w = -1)
		{
			// The driver goes on the nearest Slot above the target field.
			Ushort3ToUshort4SwizzleDriver ushort3ToUshort4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Ushort3ToUshort4SwizzleDriver>(runOnAttachBehavior: true, null);
			ushort3ToUshort4SwizzleDriver.Source.Target = source;
			ushort3ToUshort4SwizzleDriver.Target.Target = field;
			ushort3ToUshort4SwizzleDriver.X.Value = x;
			ushort3ToUshort4SwizzleDriver.Y.Value = y;
			ushort3ToUshort4SwizzleDriver.Z.Value = z;
			ushort3ToUshort4SwizzleDriver.W.Value = w;
			return ushort3ToUshort4SwizzleDriver;
		}
	}
}
