/*
 * Builds its UI on attach: an up button, a path line and a scrolling list. On each change the list
 * is rebuilt only when CurrentPath differs from the path last listed. Each entry is a button
 * carrying a FileSystemItem that points back to this browser. An IO or access error while listing
 * shows its message in the list. OpenImporter places the import half a unit in front of the user's
 * view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Lists the folders and files of CurrentPath (the drives when it is empty); opening a folder
/// goes into it and opening a file imports it into the focused world in front of the user.
/// </summary>
[Category(new string[] { "Userspace" })]
public class FileBrowser : BrowserDialog
{
	public readonly Sync<string> CurrentPath;

	protected readonly SyncRef<Text> _pathText;

	protected readonly SyncRef<Slot> _itemsRoot;

	// The path last listed. OnChanges compares against it so that unrelated changes do not rebuild
	// the list.
	private string _listedPath;

	// Paths imported with duplicate checking on. The set is never cleared, so such a path is
	// skipped for the rest of this browser's life.
	private readonly HashSet<string> _imported = new HashSet<string>();

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupBaseStyle(ui);
		ui.VerticalLayout(4f);
		ui.Style.MinHeight = 32f;
		ui.Button("<", (IButton b, ButtonEventData e) => GoUp());
		_pathText.Target = ui.Text("", bestFit: false);
		ui.Style.FlexibleHeight = 1f;
		ui.ScrollArea();
		_itemsRoot.Target = ui.VerticalLayout(4f).Slot;
		ui.FitContent(SizeFit.Disabled, SizeFit.PreferredSize);
	}

	private void GoUp()
	{
		string path = CurrentPath.Value;
		// The trailing separator is trimmed first so GetDirectoryName returns the parent:
		// "/home/a/" gives "/home". Where there is no parent it gives null, and a null path lists
		// the drives.
		CurrentPath.Value = string.IsNullOrEmpty(path) ? null : Path.GetDirectoryName(path.TrimEnd(Path.DirectorySeparatorChar));
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		string path = CurrentPath.Value ?? "";
		// Returns when there is nothing new to list or the UI has not been built yet.
		if (_listedPath == path || _itemsRoot.Target == null)
		{
			return;
		}
		_listedPath = path;
		_pathText.Target.Content.Value = path;
		// The selection is cleared because the items it could point at are destroyed next.
		SelectedItem.Target = null;
		_itemsRoot.Target.DestroyChildren();
		UIBuilder ui = new UIBuilder(_itemsRoot.Target);
		RadiantUI_Constants.SetupBaseStyle(ui);
		ui.Style.MinHeight = 32f;
		try
		{
			if (path.Length == 0)
			{
				foreach (DriveInfo drive in DriveInfo.GetDrives())
				{
					AddItem(ui, drive.Name, FileSystemItem.EntryType.Directory);
				}
				// With an empty path only the drives are listed, and no folder is read.
				return;
			}
			foreach (string dir in Directory.GetDirectories(path))
			{
				AddItem(ui, Path.GetFileName(dir), FileSystemItem.EntryType.Directory);
			}
			// Folders come before files, each group in the order Directory returns it.
			foreach (string file in Directory.GetFiles(path))
			{
				AddItem(ui, Path.GetFileName(file), FileSystemItem.EntryType.File);
			}
		}
		catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
		{
			// Only IO and access errors are caught. The message appears after any entries added
			// before the failure.
			ui.Text(ex.Message, bestFit: false);
		}
	}

	private void AddItem(UIBuilder ui, string name, FileSystemItem.EntryType type)
	{
		// Folders get a trailing separator on their button, while the FileSystemItem gets the bare
		// name.
		Button button = ui.Button(type == FileSystemItem.EntryType.Directory ? name + Path.DirectorySeparatorChar : name);
		FileSystemItem item = button.Slot.AttachComponent<FileSystemItem>();
		item.Browser.Target = this;
		item.SetTarget(name, type);
	}

	/// <summary>
	/// Imports the file into the focused world; with checkForDuplicates a file this browser already
	/// imported is skipped.
	/// </summary>
	public void OpenImporter(string path, bool checkForDuplicates)
	{
		// HashSet.Add returns false for a path already in the set, which ends the call. The path
		// is recorded before the world check, so it counts even when no world is focused.
		if (checkForDuplicates && !_imported.Add(path))
		{
			return;
		}
		World world = Engine.WorldManager.FocusedWorld;
		if (world == null)
		{
			return;
		}
		// Runs on the world's own update and reads the view at that moment. The item goes 0.5
		// along the view's forward direction and is given the view's rotation.
		world.RunSynchronously(delegate
		{
			floatQ rotation = world.LocalUserViewRotation;
			float3 position = world.LocalUserViewPosition + rotation * float3.Forward * 0.5f;
			UniversalImporter.Import(path, world, position, rotation);
		});
	}
}
