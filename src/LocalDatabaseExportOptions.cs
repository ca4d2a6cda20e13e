namespace FenrefenEngine;

/// <summary>
/// Asks the local database to write its content to a file when it opens.
/// </summary>
public class LocalDatabaseExportOptions
{
	/// <summary>
	/// The file written; nothing is exported when it is null.
	/// </summary>
	public string ExportPath { get; set; }

	/// <summary>
	/// Only what belongs to this machine (not to a signed-in user) is exported.
	/// </summary>
	public bool MachineOnly { get; set; }
}
