/*
 * Sets up the spawner's template list and spawn space. Each SpawnData entry pairs a template slot
 * with a weight.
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

partial class RandomObjectSpawner
{
	/// <summary>
	/// SpawnAtPoint chooses one entry with GetRandomWithWeight using Weight.Value. It then
	/// duplicates that entry's Template.
	/// </summary>
	public class SpawnData : SyncObject
	{
		public SyncRef<Slot> Template;

		public Sync<float> Weight;

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Template = new SyncRef<Slot>();
			Weight = new Sync<float>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			return index switch
			{
				0 => Template, 
				1 => Weight, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public  static SpawnData __New()
		{
			return new SpawnData();
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Templates = new SyncList<SpawnData>();
		SpawnSpace = new RootSpace();
	}

	/// <summary>
	/// Templates is at index 3 and SpawnSpace at index 4, after the three shared members; other
	/// indices throw.
	/// </summary>
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Templates, 
			4 => SpawnSpace, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public  static RandomObjectSpawner __New()
	{
		return new RandomObjectSpawner();
	}
}
