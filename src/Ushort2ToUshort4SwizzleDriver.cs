/*
 * Drives a ushort4 field from a ushort2 field, filling each output component with the source
 * element at the index held in X, Y, Z or W. OnChanges builds the new ushort4 and writes it
 * through the Target drive. DriveFromXY creates a linked, configured driver on the target field's
 * slot.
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
	public class Ushort2ToUshort4SwizzleDriver : Component
	{
		public RelayRef<IField<ushort2>> Source;

		public FieldDrive<ushort4> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		public Sync<int> W;

		protected override void OnAwake()
		{
			// x and y map straight through; Z and W start at -1, the same as the defaults of
			// DriveFromXY.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = -1;
			W.Value = -1;
		}

		protected override void OnChanges()
		{
			// Returns before touching Target.Target when the drive has no valid link.
			if (!Target.IsLinkValid)
			{
				return;
			}
			// default(ushort2) stands in when Source is unset.
			ushort2 value = Source.Target?.Value ?? default(ushort2);
			// Example: source (300, 7) with X = 1 and Y = 0 gives output x = 7 and y = 300.
			ushort4 swizzled = new ushort4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<ushort2>>();
			Target = new FieldDrive<ushort4>();
			X = new Sync<int>();
			Y = new Sync<int>();
			Z = new Sync<int>();
			W = new Sync<int>();
		}

		/// <summary>
		/// Indices 3 to 8 must match the members made in InitializeSyncMembers; any index outside 0
		/// to 8 throws.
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
				8 => W, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static Ushort2ToUshort4SwizzleDriver __New()
		{
			return new Ushort2ToUshort4SwizzleDriver();
		}
	}
	public static class Ushort2ToUshort4SwizzleDriverExtensions
	{
		public static Ushort2ToUshort4SwizzleDriver DriveFromXY(this IField<ushort4> field, IField<ushort2> source, int x = 0, int y = 1, int z = -1, int w = -1)
		{
			Ushort2ToUshort4SwizzleDriver ushort2ToUshort4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Ushort2ToUshort4SwizzleDriver>(runOnAttachBehavior: true, null);
			ushort2ToUshort4SwizzleDriver.Source.Target = source;
			ushort2ToUshort4SwizzleDriver.Target.Target = field;
			ushort2ToUshort4SwizzleDriver.X.Value = x;
			ushort2ToUshort4SwizzleDriver.Y.Value = y;
			ushort2ToUshort4SwizzleDriver.Z.Value = z;
			ushort2ToUshort4SwizzleDriver.W.Value = w;
			return ushort2ToUshort4SwizzleDriver;
		}
	}
}
