// Replacement for the external link library's shared entry point (LinkInterface):
// only the serializer options both ends of the link use and the assembly version the engine reports.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

[assembly: AssemblyVersion("1.0.0.0")]

namespace ResoniteLink;

public static class LinkInterface
{
	/// <summary>
	/// Options every link message is read and written with. Property names are camelCase (read
	/// case-insensitively), the struct values' public fields (x, y, z, r, g, b, ...) are included,
	/// "$type" may stand anywhere in an object, and NaN or infinities travel as "NaN", "Infinity".
	/// </summary>
	public static readonly JsonSerializerOptions SerializationOptions = new JsonSerializerOptions
	{
		PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
		PropertyNameCaseInsensitive = true,
		IncludeFields = true,
		AllowOutOfOrderMetadataProperties = true,
		NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
	};
}
