namespace FenrefenEngine;

/// <summary>
/// A directory of an owner's records, by its path (such as the user's "Inventory" root).
/// </summary>
public class RecordDirectory
{
	public Engine Engine { get; }

	public string OwnerId { get; }

	public string Path { get; }

	/// <summary>
	/// The last part of the path.
	/// </summary>
	public string Name => Path.Substring(Path.LastIndexOf('\\') + 1);

	public RecordDirectory(string ownerId, string path, Engine engine)
	{
		OwnerId = ownerId;
		Path = path;
		Engine = engine;
	}
}
