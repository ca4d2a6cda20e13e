/*
 * Creates the Radius and Shell fields of the sphere point generator and maps their sync-member
 * indices. Sample multiplies its direction by Radius.Value and switches on Shell.Value.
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

partial class SpherePointGenerator
{
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Radius = new Sync<float>();
		Shell = new Sync<bool>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Radius is at index 3 and Shell at index 4; any index outside 0 to 4 throws
		// ArgumentOutOfRangeException.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Radius, 
			4 => Shell, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public  static SpherePointGenerator __New()
	{
		return new SpherePointGenerator();
	}
}
