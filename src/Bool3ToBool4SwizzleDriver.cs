/*
 * Drives a bool4 field from a bool3 field, filling each output component with the source element
 * at the index stored in X, Y, Z or W. Each OnChanges call reads Source, builds a new bool4 and
 * writes it through the Target drive. DriveFromXYZ attaches an instance beside the target field
 * and sets the same members.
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
	public class Bool3ToBool4SwizzleDriver : Component
	{
		public RelayRef<IField<bool3>> Source;

		public FieldDrive<bool4> Target;

		public Sync<int> X;

		public Sync<int> Y;

		public Sync<int> Z;

		public Sync<int> W;

		protected override void OnAwake()
		{
			// Source elements 0 to 2 pass straight through by default; W starts at -1, the same
			// default DriveFromXYZ takes.
			X.Value = 0;
			Y.Value = 1;
			Z.Value = 2;
			W.Value = -1;
		}

		protected override void OnChanges()
		{
			// No write happens while the drive has no valid link.
			if (!Target.IsLinkValid)
			{
				return;
			}
			bool3 value = Source.Target?.Value ?? default(bool3);
			// Example: with X = 2, Y = 1 and Z = 0, the source (a, b, c) lands as (c, b, a) in the
			// first three outputs.
			bool4 swizzled = new bool4(value[X], value[Y], value[Z], value[W]);
			Target.Target.Value = swizzled;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Source = new RelayRef<IField<bool3>>();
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

		public static Bool3ToBool4SwizzleDriver __New()
		{
			return new Bool3ToBool4SwizzleDriver();
		}
	}
	public static class Bool3ToBool4SwizzleDriverExtensions
	{
		public static Bool3ToBool4SwizzleDriver DriveFromXYZ(this IField<bool4> field, IField<bool3> source, int x = 0, int y = 1, int z = 2, int w = -1)
		{
			Bool3ToBool4SwizzleDriver bool3ToBool4SwizzleDriver = field.FindNearestParent<Slot>().AttachComponent<Bool3ToBool4SwizzleDriver>(runOnAttachBehavior: true, null);
			bool3ToBool4SwizzleDriver.Source.Target = source;
			bool3ToBool4SwizzleDriver.Target.Target = field;
			bool3ToBool4SwizzleDriver.X.Value = x;
			bool3ToBool4SwizzleDriver.Y.Value = y;
			bool3ToBool4SwizzleDriver.Z.Value = z;
			bool3ToBool4SwizzleDriver.W.Value = w;
			return bool3ToBool4SwizzleDriver;
		}
	}
}
