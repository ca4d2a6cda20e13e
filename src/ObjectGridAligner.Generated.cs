/*
 * Declares the alignment and axis enums, the Item list entry and the sync-member setup for the
 * grid aligner. InsertItem points each Item's PositionDrive at its slot's Position_Field.
 */
using System;
using FenrefenEngine.ProtoFlux;
using FenrefenEngine.ProtoFlux.CoreNodes;
using System.Diagnostics.CodeAnalysis;
using Elements.Core;
using Elements.Data;
using FenrefenEngine;
using FenrefenEngine.CommonAvatar;
using ProtoFlux.Core;
namespace FenrefenEngine;

partial class ObjectGridAligner
{
	/// <summary>
	/// Alignment maps each value to a start offset. With size 4 and cell 1, Pos gives 0.5, Mid
	/// gives -1.5 and Neg gives -3.5, so each result is the center of the first cell.
	/// </summary>
	public enum Align
	{
		Neg,
		Mid,
		Pos
	}

	/// <summary>
	/// AxisOffset places a distance along the named axis and negates it for the negative values, so
	/// Yneg with 2 gives (0, -2, 0).
	/// </summary>
	public enum AxisDir
	{
		Xpos,
		Xneg,
		Ypos,
		Yneg,
		Zpos,
		Zneg
	}

	public class Item : SyncObject
	{
		public SyncRef<Slot> Root;

		public FieldDrive<float3> PositionDrive;

		internal bool _intermediateComputed;

		internal float3 _intermediatePos;

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Root = new SyncRef<Slot>();
			PositionDrive = new FieldDrive<float3>();
		}

		/// <summary>
		/// Root is index 0 and PositionDrive is index 1.
		/// </summary>
		public override ISyncMember GetSyncMember(int index)
		{
			return index switch
			{
				0 => Root, 
				1 => PositionDrive, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public  static Item __New()
		{
			return new Item();
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		ItemsPerRow = new Sync<int>();
		CellSize = new Sync<float2>();
		LerpSpeed = new Sync<float>();
		HorizontalAlignment = new Sync<Align>();
		VerticalAlignment = new Sync<Align>();
		RowAxis = new Sync<AxisDir>();
		ColumnAxis = new Sync<AxisDir>();
		Items = new SyncList<Item>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// AutoAddChildren and AutoAddIgnoreTags take indices 3 and 4, ahead of the grid settings,
		// and Items is at index 12.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => AutoAddChildren, 
			4 => AutoAddIgnoreTags, 
			5 => ItemsPerRow, 
			6 => CellSize, 
			7 => LerpSpeed, 
			8 => HorizontalAlignment, 
			9 => VerticalAlignment, 
			10 => RowAxis, 
			11 => ColumnAxis, 
			12 => Items, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public  static ObjectGridAligner __New()
	{
		return new ObjectGridAligner();
	}
}
