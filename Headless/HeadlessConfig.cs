using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace FenrefenEngine.Headless;

/// <summary>
/// The start config: the worlds to start and the sessions to join, read from a JSON file and
/// written back when starting a world changes it (a world saved at start is loaded from its
/// record the next time).
/// </summary>
public class HeadlessConfig
{
	private static readonly JsonSerializerOptions options = new JsonSerializerOptions
	{
		WriteIndented = true,
		ReadCommentHandling = JsonCommentHandling.Skip,
		AllowTrailingCommas = true,
		DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
		Converters = { new JsonStringEnumConverter() }
	};

	public List<WorldStartupParameters> StartWorlds { get; set; } = new List<WorldStartupParameters>();

	public List<SessionJoinParameters> JoinSessions { get; set; } = new List<SessionJoinParameters>();

	public static HeadlessConfig Load(string path)
	{
		return JsonSerializer.Deserialize<HeadlessConfig>(File.ReadAllText(path), options) ?? new HeadlessConfig();
	}

	public void Save(string path)
	{
		string temp = path + ".tmp";
		File.WriteAllText(temp, JsonSerializer.Serialize(this, options));
		File.Move(temp, path, overwrite: true);
	}
}
