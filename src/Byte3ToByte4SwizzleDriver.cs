/*
 * Drives a byte4 field from a byte3 field, choosing for each output component the source byte at
 * the index stored in the matching Sync. Source is read and Target written on each OnChanges call.
 * DriveFromXYZ attaches a driver to the slot above the target field and fills in every member.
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
	public class Byte3ToByte4SwizzleDriver : Component
	{
		public RelayRef<IField<byte3>> Source;

		public FieldDrive<byte4> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		public Sync<int> W;

		protected override void OnAwake()
		{
			// Starts as identity for x, y and z with W at -1, matching the defaults of
			// DriveFromXYZ.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = 2;
			W.Value = -1;
		}

		protected override void OnChanges()
		{
			if (!Target.IsLinkValid)
			{
				return;
			}
			// A null Source target falls back to default(byte3).
			byte3 value = Source.Target?.Value ?? default(byte3);
			// Example: source (5, 6, 7) with X = 2, Y = 2 and Z = 0 gives (7, 7, 5) in the first
			// three outputs.
			byte4 swizzled = new byte4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<byte3>>();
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

		public static Byte3ToByte4SwizzleDriver __New()
		{
			return new Byte3ToByte4SwizzleDriver();
		}
	}
	public static class Byte3ToByte4SwizzleDriverExtensions
	{
		public static Byte3ToByte4SwizzleDriver DriveFromXYZ(this IField<byte4> field, IField<byte3> source, int x = 0, int y = 1, int z = 2, int w = -1)
		{
			// Links source and target, then writes the four indices, and returns the attached
			// component.
			Byte3ToByte4SwizzleDriver byte3ToByte4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Byte3ToByte4SwizzleDriver>(runOnAttachBehavior: true, null);
			byte3ToByte4SwizzleDriver.Source.Target = source;
			byte3ToByte4SwizzleDriver.Target.Target = field;
			byte3ToByte4SwizzleDriver.X.Value = x;
			byte3ToByte4SwizzleDriver.Y.Value = y;
			byte3ToByte4SwizzleDriver.Z.Value = z;
			byte3ToByte4SwizzleDriver.W.Value = w;
			return byte3ToByte4SwizzleDriver;
		}
	}
}
