/*
 * Drives a byte4 field from a byte2 field by copying into each output component the source byte at
 * the index held in X, Y, Z or W. OnChanges builds the new byte4 and writes it through the Target
 * drive. DriveFromXY creates and links such a driver from code.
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
	public class Byte2ToByte4SwizzleDriver : Component
	{
		public RelayRef<IField<byte2>> Source;

		public FieldDrive<byte4> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		public Sync<int> W;

		protected override void OnAwake()
		{
			X.Value = 0;
			Y.Value = 1;
			Z.Value = -1;
			W.Value = -1;
		}

		protected override void OnChanges()
		{
			// Without a valid drive link there is no field to write, so the method returns early.
			if (!Target.IsLinkValid)
			{
				return;
			}
			byte2 value = Source.Target?.Value ?? default(byte2);
			// Example: source (10, 20) with X = 1 and Y = 0 gives output x = 20 and y = 10.
			byte4 swizzled = new byte4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<byte2>>();
			Target = new FieldDrive<byte4>();
			X = new Sync<int>();
			Y = new Sync<int>();
			Z = new Sync<int>();
			W = new Sync<int>();
		}

		/// <summary>
		/// Index order is fixed: three inherited members, then Source, Target, X, Y, Z, W; any
		/// index outside 0 to 8 throws.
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

		public static Byte2ToByte4SwizzleDriver __New()
		{
			return new Byte2ToByte4SwizzleDriver();
		}
	}
	public static class Byte2ToByte4SwizzleDriverExtensions
	{
		public static Byte2ToByte4SwizzleDriver DriveFromXY(this IField<byte4> field, IField<byte2> source, int x = 0, int y = 1, int z = -1, int w = -1)
		{
			Byte2ToByte4SwizzleDriver byte2ToByte4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Byte2ToByte4SwizzleDriver>(runOnAttachBehavior: true, null);
			byte2ToByte4SwizzleDriver.Source.Target = source;
			byte2ToByte4SwizzleDriver.Target.Target = field;
			byte2ToByte4SwizzleDriver.X.Value = x;
			byte2ToByte4SwizzleDriver.Y.Value = y;
			byte2ToByte4SwizzleDriver.Z.Value = z;
			byte2ToByte4SwizzleDriver.W.Value = w;
			return byte2ToByte4SwizzleDriver;
		}
	}
}
