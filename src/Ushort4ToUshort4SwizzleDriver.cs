/*
 * Drives a ushort4 field from another ushort4 field, reordering or repeating components through
 * the indices in X, Y, Z and W. OnChanges reads Source, builds the swizzled vector and writes it
 * through the Target drive. DriveFromXYZW attaches a configured driver from code.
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
	public class Ushort4ToUshort4SwizzleDriver : Component
	{
		public RelayRef<IField<ushort4>> Source;

		public FieldDrive<ushort4> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		public Sync<int> W;

		protected override void OnAwake()
		{
			// Identity mapping by default, so the output equals the source until the indices
			// change.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = 2;
			W.Value = 3;
		}

		protected override void OnChanges()
		{
			// Only a linked drive is written.
			if (!Target.IsLinkValid)
			{
				return;
			}
			// A null Source target falls back to default(ushort4).
			ushort4 value = Source.Target?.Value ?? default(ushort4);
			// Example: source (1, 2, 3, 4) with X = Y = 0 and Z = W = 3 gives (1, 1, 4, 4).
			ushort4 swizzled = new ushort4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<ushort4>>();
			Target = new FieldDrive<ushort4>();
			X = new Sync<int>();
			Y = new Sync<int>();
			Z = new Sync<int>();
			W = new Sync<int>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			// This order must stay in step with the members InitializeSyncMembers creates; any
			// index outside 0 to 8 throws.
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

		public static Ushort4ToUshort4SwizzleDriver __New()
		{
			return new Ushort4ToUshort4SwizzleDriver();
		}
	}
	public static class Ushort4ToUshort4SwizzleDriverExtensions
	{
		public static Ushort4ToUshort4SwizzleDriver DriveFromXYZW(this IField<ushort4> field, IField<ushort4> source, int x = 0, int y = 1, int z = 2, int w = 3)
		{
			Ushort4ToUshort4SwizzleDriver ushort4ToUshort4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Ushort4ToUshort4SwizzleDriver>(runOnAttachBehavior: true, null);
			ushort4ToUshort4SwizzleDriver.Source.Target = source;
			ushort4ToUshort4SwizzleDriver.Target.Target = field;
			ushort4ToUshort4SwizzleDriver.X.Value = x;
			ushort4ToUshort4SwizzleDriver.Y.Value = y;
			ushort4ToUshort4SwizzleDriver.Z.Value = z;
			ushort4ToUshort4SwizzleDriver.W.Value = w;
			return ushort4ToUshort4SwizzleDriver;
		}
	}
}
