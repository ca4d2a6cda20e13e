/*
 * Drives a bool4 field from a bool2 field. Each output component X, Y, Z and W copies the source
 * element at the index held in the matching Sync. OnChanges rebuilds the whole vector and writes
 * it through the Target drive. DriveFromXY attaches and configures an instance in one call.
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
	public class Bool2ToBool4SwizzleDriver : Component
	{
		public RelayRef<IField<bool2>> Source;

		public FieldDrive<bool4> Target;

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
			// Target.Target is only written once the drive is linked; otherwise the method does
			// nothing.
			if (!Target.IsLinkValid)
			{
				return;
			}
			// With no source set, default(bool2) is swizzled instead.
			bool2 value = Source.Target?.Value ?? default(bool2);
			// Example: source (true, false) with X = 1 and Y = 0 gives output x = false and y =
			// true.
			bool4 swizzled = new bool4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<bool2>>();
			Target = new FieldDrive<bool4>();
			X = new Sync<int>();
			Y = new Sync<int>();
			Z = new Sync<int>();
			W = new Sync<int>();
		}

		/// <summary>
		/// Indices 0 to 2 are inherited members and 3 to 8 are the fields created in
		/// InitializeSyncMembers; any other index throws.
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

		public static Bool2ToBool4SwizzleDriver __New()
		{
			return new Bool2ToBool4SwizzleDriver();
		}
	}
	public static class Bool2ToBool4SwizzleDriverExtensions
	{
		public static Bool2ToBool4SwizzleDriver DriveFromXY(this IField<bool4> field, IField<bool2> source, int x = 0, int y = 1, int z = -1, int w = -1)
		{
			Bool2ToBool4SwizzleDriver bool2ToBool4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Bool2ToBool4SwizzleDriver>(runOnAttachBehavior: true, null);
			bool2ToBool4SwizzleDriver.Source.Target = source;
			bool2ToBool4SwizzleDriver.Target.Target = field;
			bool2ToBool4SwizzleDriver.X.Value = x;
			bool2ToBool4SwizzleDriver.Y.Value = y;
			bool2ToBool4SwizzleDriver.Z.Value = z;
			bool2ToBool4SwizzleDriver.W.Value = w;
			return bool2ToBool4SwizzleDriver;
		}
	}
}
