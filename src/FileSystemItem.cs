/*
 * Represents one file or directory entry in a file browser. SetTarget records the entry's name and
 * type along with the browser's current path at that moment. Open later joins that saved path with
 * the name, then either moves the browser into the directory or passes the file path to the
 * browser's importer.
 */
using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class FileSystemItem : BrowserItem
{
	public enum EntryType
	{
		File,
		Directory
	}

	public Sync<string> Name;

	public Sync<string> BasePath;

	public Sync<EntryType> Type;

	public FileBrowser FileBrowser => (FileBrowser)Browser.Target;

	public void SetTarget(string name, EntryType type)
	{
		Name.Value = name;
		// A null current path is stored as empty, so Path.Combine later gives just the name.
		BasePath.Value = FileBrowser.CurrentPath.Value ?? "";
		Type.Value = type;
	}

	public override void Open()
	{
		if (Type.Value == EntryType.Directory)
		{
			// Navigating replaces the browser's path; for example, BasePath "a" and Name "b" give
			// "a/b" on a '/'-separated system.
			FileBrowser.CurrentPath.Value = Path.Combine(BasePath, Name);
		}
		else
		{
			string fullPath = Path.Combine(BasePath, Name);
			FileBrowser.OpenImporter(fullPath, checkForDuplicates: false);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Name = new Sync<string>();
		BasePath = new Sync<string>();
		Type = new Sync<EntryType>();
	}

	// Indices 0–7 are inherited members and 8–10 are this class's fields; this order must stay
	// fixed.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Browser, 
			4 => SelectedColor, 
			5 => SelectedText, 
			6 => NormalColor, 
			7 => NormalText, 
			8 => Name, 
			9 => BasePath, 
			10 => Type, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static FileSystemItem __New()
	{
		return new FileSystemItem();
	}
}
