/*
 * Drives a byte4 field from another byte4 field, with each output component taking the source byte
 * at the index held in X, Y, Z or W. OnChanges rebuilds the whole vector and writes it through the
 * Target drive. DriveFromXYZW sets up a driver with the given indices in one call.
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
	public class Byte4ToByte4SwizzleDriver : Component
	{
		public RelayRef<IField<byte4>> Source;

		public FieldDrive<byte4> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		public Sync<int> W;

		protected override void OnAwake()
		{
			X.Value = 0;
			Y.Value = 1;
			Z.Value = 2;
			W.Value = 3;
		}

		protected override void OnChanges()
		{
			// The write below needs a linked drive, so an unlinked Target skips the update.
			if (!Target.IsLinkValid)
			{
				return;
			}
			byte4 value = Source.Target?.Value ?? default(byte4);
			// Example: source (1, 2, 3, 4) with defaults 0, 1, 2, 3 passes through as (1, 2, 3,
			// 4); setting X = 3 and W = 0 swaps x and w, giving (4, 2, 3, 1).
			byte4 swizzled = new byte4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<byte4>>();
			Target = new FieldDrive<byte4>();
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

		public static Byte4ToByte4SwizzleDriver __New()
		{
			return new Byte4ToByte4SwizzleDriver();
		}
	}
	public static class Byte4ToByte4SwizzleDriverExtensions
	{
		public static Byte4ToByte4SwizzleDriver DriveFromXYZW(this IField<byte4> field, IField<byte4> source, int x = 0, int y = 1, int z = 2, int w = 3)
		{
			// The driver is attached to the nearest Slot above the target field, found through the
			// field rather than the source.
			Byte4ToByte4SwizzleDriver byte4ToByte4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Byte4ToByte4SwizzleDriver>(runOnAttachBehavior: true, null);
			byte4ToByte4SwizzleDriver.Source.Target = source;
			byte4ToByte4SwizzleDriver.Target.Target = field;
			byte4ToByte4SwizzleDriver.X.Value = x;
			byte4ToByte4SwizzleDriver.Y.Value = y;
			byte4ToByte4SwizzleDriver.Z.Value = z;
			byte4ToByte4SwizzleDriver.W.Value = w;
			return byte4ToByte4SwizzleDriver;
		}
	}
}
