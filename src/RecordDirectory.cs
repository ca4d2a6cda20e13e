using System;

namespace FenrefenEngine;

/// <summary>
/// A folder of an owner's records in the cloud, named by its path (segments joined with '\').
/// </summary>
public class RecordDirectory
{
	public string OwnerId { get; }

	public string Path { get; }

	public Engine Engine { get; }

	public string Name => Path.Substring(Path.LastIndexOf('\\') + 1);

	public RecordDirectory(string ownerId, string path, Engine engine)
	{
		OwnerId = ownerId;
		Path = path;
		Engine = engine;
	}
}
