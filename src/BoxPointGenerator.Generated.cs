/*
 * Creates the Size and Shell fields of the box point generator and maps sync-member indices to
 * fields. Sample reads the Value of both fields, so they must exist before any point is made.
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

partial class BoxPointGenerator
{
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Size = new Sync<float3>();
		Shell = new Sync<bool>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 2 return persistent, updateOrder and EnabledField, 3 returns Size and 4
		// returns Shell; any other index throws ArgumentOutOfRangeException.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Size, 
			4 => Shell, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public  static BoxPointGenerator __New()
	{
		return new BoxPointGenerator();
	}
}
