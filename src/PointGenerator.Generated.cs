/*
 * The point generator adds no sync fields of its own. Only persistent, updateOrder and
 * EnabledField are mapped, at indices 0 to 2.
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

partial class PointGenerator
{
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Any index above 2 throws ArgumentOutOfRangeException.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public  static PointGenerator __New()
	{
		return new PointGenerator();
	}
}
