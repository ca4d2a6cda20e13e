/*
 * Creates the two transform references, the vector space, the Normalized flag and the Vector
 * drive.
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

partial class PositionDeltaDriver
{
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Origin = new TransformRelayRef();
		Target = new TransformRelayRef();
		VectorSpace = new RootSpace();
		Normalized = new Sync<bool>();
		Vector = new FieldDrive<float3>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Origin through Vector take indices 3 to 7 in declaration order, after persistent,
		// updateOrder and EnabledField. Any other index throws ArgumentOutOfRangeException.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Origin, 
			4 => Target, 
			5 => VectorSpace, 
			6 => Normalized, 
			7 => Vector, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public  static PositionDeltaDriver __New()
	{
		return new PositionDeltaDriver();
	}
}
