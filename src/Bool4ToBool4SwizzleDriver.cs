/*
 * Drives a bool4 field from another bool4 field, reordering or repeating components. Output X, Y,
 * Z and W each take the source element at the index held in the matching Sync. OnChanges writes
 * the result through the Target drive, and DriveFromXYZW attaches and configures a driver in one
 * call.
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
	public class Bool4ToBool4SwizzleDriver : Component
	{
		public RelayRef<IField<bool4>> Source;

		public FieldDrive<bool4> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		public Sync<int> W;

		protected override void OnAwake()
		{
			// Defaults 0, 1, 2, 3 copy the source unchanged until the indices are edited.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = 2;
			W.Value = 3;
		}

		protected override void OnChanges()
		{
			if (!Target.IsLinkValid)
			{
				return;
			}
			// An empty Source reference yields default(bool4) as input rather than an error.
			bool4 value = Source.Target?.Value ?? default(bool4);
			// Example: X = 3, Y = 2, Z = 1, W = 0 turns (a, b, c, d) into (d, c, b, a); X = Y = Z
			// = W = 0 repeats a four times.
			bool4 swizzled = new bool4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<bool4>>();
			Target = new FieldDrive<bool4>();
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

		public static Bool4ToBool4SwizzleDriver __New()
		{
			return new Bool4ToBool4SwizzleDriver();
		}
	}
	public static class Bool4ToBool4SwizzleDriverExtensions
	{
		public static Bool4ToBool4SwizzleDriver DriveFromXYZW(this IField<bool4> field, IField<bool4> source, int x = 0, int y = 1, int z = 2, int w = 3)
		{
			Bool4ToBool4SwizzleDriver bool4ToBool4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Bool4ToBool4SwizzleDriver>(runOnAttachBehavior: true, null);
			bool4ToBool4SwizzleDriver.Source.Target = source;
			bool4ToBool4SwizzleDriver.Target.Target = field;
			bool4ToBool4SwizzleDriver.X.Value = x;
			bool4ToBool4SwizzleDriver.Y.Value = y;
			bool4ToBool4SwizzleDriver.Z.Value = z;
			bool4ToBool4SwizzleDriver.W.Value = w;
			return bool4ToBool4SwizzleDriver;
		}
	}
}
