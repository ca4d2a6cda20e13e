/*
 * Represents a node output as an element proxy. Wire width, color, atlas offset and content type
 * all come from the synced OutputType, and disconnecting or inserting a relay always throws. The
 * sync members are created in InitializeSyncMembers and looked up by index in GetSyncMember.
 */
using System;
using Elements.Core;
using ProtoFlux.Core;

namespace FenrefenEngine.ProtoFlux;

[Category("Hidden")]
public class ProtoFluxOutputProxy : ProtoFluxElementProxy
{
	public override bool IsOutput => true;

	public override float WireWidth => 32f;

	/// <summary>
	/// The output type's color with its RGB channels multiplied by 1.5.
	/// </summary>
	public override colorX WireColor => DatatypeColorHelper.GetTypeColor(OutputType.Value).MulRGB(1.5f);

	public override int AtlasIndex => DatatypeColorHelper.GetWireAtlasOffset(OutputType.Value);

	public override Type ElementContentType => OutputType.Value;

	public SyncRef<INodeOutput> NodeOutput;

	public SyncType OutputType;

	public override void Disconnect(bool undoable)
	{
		throw new NotSupportedException("Disconnecting outputs is not supported");
	}

	public override ProtoFluxNode InsertRelay()
	{
		throw new NotSupportedException("Inserting relays for operations is not supported");
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		// Both fields stay null until this runs.
		NodeOutput = new SyncRef<INodeOutput>();
		OutputType = new SyncType();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0–7 map to inherited members and 8–9 to the two declared here. Any other index
		// throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Node, 
			4 => ElementName, 
			5 => IsDynamic, 
			6 => Index, 
			7 => ConnectPoint, 
			8 => NodeOutput, 
			9 => OutputType, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static ProtoFluxOutputProxy __New()
	{
		return new ProtoFluxOutputProxy();
	}
}
