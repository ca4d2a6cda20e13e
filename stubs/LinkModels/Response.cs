// Replacement for the external link library's responses: what the engine sends back to a client.
// The "$type" discriminator is the type name with its first letter lower-cased.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ResoniteLink;

[JsonPolymorphic]
[JsonDerivedType(typeof(Response), "response")]
[JsonDerivedType(typeof(SessionData), "sessionData")]
[JsonDerivedType(typeof(SlotData), "slotData")]
[JsonDerivedType(typeof(ComponentData), "componentData")]
[JsonDerivedType(typeof(NewEntityId), "newEntityId")]
[JsonDerivedType(typeof(MethodResult), "methodResult")]
[JsonDerivedType(typeof(BatchResponse), "batchResponse")]
[JsonDerivedType(typeof(AssetData), "assetData")]
[JsonDerivedType(typeof(TypeDefinitionData), "typeDefinitionData")]
[JsonDerivedType(typeof(EnumDefinitionData), "enumDefinitionData")]
[JsonDerivedType(typeof(ComponentDefinitionData), "componentDefinitionData")]
[JsonDerivedType(typeof(SyncObjectDefinitionData), "syncObjectDefinitionData")]
[JsonDerivedType(typeof(ComponentTypeList), "componentTypeList")]
public class Response
{
	/// <summary>The MessageID of the request this answers.</summary>
	public string SourceMessageID { get; set; }

	public bool Success { get; set; }

	/// <summary>Why the request failed; null on success.</summary>
	public string ErrorInfo { get; set; }
}

public class SessionData : Response
{
	public string ResoniteVersion { get; set; }

	public string ResoniteLinkVersion { get; set; }

	/// <summary>Unique for each connection during the link host's lifetime.</summary>
	public string UniqueSessionId { get; set; }
}

public class SlotData : Response
{
	public Slot Data { get; set; }
}

public class ComponentData : Response
{
	public Component Data { get; set; }
}

public class NewEntityId : Response
{
	public string EntityId { get; set; }
}

public class MethodResult : Response
{
	/// <summary>The returned value, or a reference for a world element; null for void.</summary>
	public Data Result { get; set; }
}

public class BatchResponse : Response
{
	/// <summary>One response per operation, in the order the operations were handled.</summary>
	public List<Response> Responses { get; set; }
}

public class AssetData : Response
{
	public Uri AssetURL { get; set; }
}

public class TypeDefinitionData : Response
{
	public TypeDefinition Definition { get; set; }
}

public class EnumDefinitionData : Response
{
	public EnumDefinition Definition { get; set; }
}

public class ComponentDefinitionData : Response
{
	public ComponentDefinition Definition { get; set; }
}

public class SyncObjectDefinitionData : Response
{
	public SyncObjectDefinition Definition { get; set; }
}

public class ComponentTypeList : Response
{
	public List<string> ComponentTypes { get; set; }

	public List<string> SubCategories { get; set; }

	/// <summary>Every component in the category and below it, listed here or not.</summary>
	public int TotalComponentCount { get; set; }
}
