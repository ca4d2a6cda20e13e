// Stand-in for Assimp's custom file access: an IOSystem opens the files an import reads.
namespace Assimp;

public enum FileIOMode
{
	Read,
	Write
}

/// <summary>
/// An open file handed out by an IOSystem.
/// </summary>
public abstract class IOStream
{
}

public abstract class IOSystem
{
	/// <summary>
	/// Opens a file for the importer, or returns null when it cannot be opened.
	/// </summary>
	public abstract IOStream OpenFile(string pathToFile, FileIOMode fileMode);
}
