// Replacement for the external link library's request messages: what a client sends over the
// websocket. The "$type" discriminator is the type name with its first letter lower-cased.
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ResoniteLink;

/// <summary>
/// A request from a link client. MessageID is chosen by the client and echoed back in the
/// response's SourceMessageID.
/// </summary>
[JsonPolymorphic]
[JsonDerivedType(typeof(RequestSessionData), "requestSessionData")]
[JsonDerivedType(typeof(GetSlot), "getSlot")]
[JsonDerivedType(typeof(AddSlot), "addSlot")]
[JsonDerivedType(typeof(UpdateSlot), "updateSlot")]
[JsonDerivedType(typeof(RemoveSlot), "removeSlot")]
[JsonDerivedType(typeof(GetComponent), "getComponent")]
[JsonDerivedType(typeof(AddComponent), "addComponent")]
[JsonDerivedType(typeof(UpdateComponent), "updateComponent")]
[JsonDerivedType(typeof(RemoveComponent), "removeComponent")]
[JsonDerivedType(typeof(CallSyncMethod), "callSyncMethod")]
[JsonDerivedType(typeof(CallStaticSyncMethod), "callStaticSyncMethod")]
[JsonDerivedType(typeof(DataModelOperationBatch), "dataModelOperationBatch")]
[JsonDerivedType(typeof(GetTypeDefinition), "getTypeDefinition")]
[JsonDerivedType(typeof(GetGenericTypeDefinition), "getGenericTypeDefinition")]
[JsonDerivedType(typeof(GetEnumDefinition), "getEnumDefinition")]
[JsonDerivedType(typeof(GetComponentDefinition), "getComponentDefinition")]
[JsonDerivedType(typeof(GetSyncObjectDefinition), "getSyncObjectDefinition")]
[JsonDerivedType(typeof(GetComponentTypeList), "getComponentTypeList")]
[JsonDerivedType(typeof(ImportTexture2DFile), "importTexture2DFile")]
[JsonDerivedType(typeof(ImportTexture2DRawData), "importTexture2DRawData")]
[JsonDerivedType(typeof(ImportTexture2DRawDataHDR), "importTexture2DRawDataHDR")]
[JsonDerivedType(typeof(ImportCubemapFiles), "importCubemapFiles")]
[JsonDerivedType(typeof(ImportCubemapFileWithRegions), "importCubemapFileWithRegions")]
[JsonDerivedType(typeof(ImportCubemapRawData), "importCubemapRawData")]
[JsonDerivedType(typeof(ImportCubemapRawDataHDR), "importCubemapRawDataHDR")]
[JsonDerivedType(typeof(ImportMeshJSON), "importMeshJSON")]
[JsonDerivedType(typeof(ImportMeshRawData), "importMeshRawData")]
[JsonDerivedType(typeof(ImportAudioClipFile), "importAudioClipFile")]
[JsonDerivedType(typeof(ImportAudioClipRawData), "importAudioClipRawData")]
public abstract class Message
{
	/// <summary>
	/// Named explicitly so that a reader with default options still finds it in a message it
	/// cannot otherwise parse.
	/// </summary>
	[JsonPropertyName("messageID")]
	public string MessageID { get; set; }
}

/// <summary>
/// A message whose bulk data does not travel in the JSON: the very next websocket frame is binary
/// and holds it. The receiver stores those bytes in RawBinaryPayload before handling the message.
/// </summary>
public abstract class BinaryPayloadMessage : Message
{
	[JsonIgnore]
	public byte[] RawBinaryPayload { get; set; }
}

public class RequestSessionData : Message
{
}

public class GetSlot : Message
{
	public string SlotID { get; set; }

	/// <summary>How many levels of children to include below the slot.</summary>
	public int Depth { get; set; }

	public bool IncludeComponentData { get; set; }
}

public class AddSlot : Message
{
	public Slot Data { get; set; }
}

public class UpdateSlot : Message
{
	public Slot Data { get; set; }
}

public class RemoveSlot : Message
{
	public string SlotID { get; set; }
}

public class GetComponent : Message
{
	public string ComponentID { get; set; }
}

public class AddComponent : Message
{
	public string ContainerSlotId { get; set; }

	public Component Data { get; set; }
}

public class UpdateComponent : Message
{
	public Component Data { get; set; }
}

public class RemoveComponent : Message
{
	public string ComponentID { get; set; }
}

/// <summary>
/// Calls a sync method; arguments are matched to the method's parameters by name.
/// </summary>
public abstract class CallSyncMethodBase : Message
{
	public string MethodName { get; set; }

	public Dictionary<string, Data> Arguments { get; set; } = new Dictionary<string, Data>();
}

public class CallSyncMethod : CallSyncMethodBase
{
	public string TargetID { get; set; }
}

public class CallStaticSyncMethod : CallSyncMethodBase
{
	public string TargetType { get; set; }
}

/// <summary>
/// Several data model operations handled in one go, answered with one BatchResponse.
/// </summary>
public class DataModelOperationBatch : Message
{
	public List<Message> Operations { get; set; } = new List<Message>();
}

public class GetTypeDefinition : Message
{
	public string Type { get; set; }
}

public class GetGenericTypeDefinition : Message
{
	public string GenericInstanceType { get; set; }
}

public class GetEnumDefinition : Message
{
	public string Type { get; set; }
}

public class GetComponentDefinition : Message
{
	public string ComponentType { get; set; }

	public bool Flattened { get; set; }
}

public class GetSyncObjectDefinition : Message
{
	public string SyncObjectType { get; set; }

	public bool Flattened { get; set; }
}

public class GetComponentTypeList : Message
{
	public string CategoryPath { get; set; }
}
