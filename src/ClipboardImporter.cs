/*
 * Turns paste presses and files dropped onto the window into imports in the current world. OnStart
 * hooks the drop event and registers a paste input group, except in userspace, and each input
 * update checks the paste press against CanImport. A clipboard image opens an ImageImportDialog in
 * front of the user, while clipboard files or text and dropped files go through ImportData to a
 * batch import slot.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using Elements.Core;
using FenrefenEngine.Store;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Utility" })]
public class ClipboardImporter : Component
{
	private ClipboardInputs _input;

	// False in userspace, while the world's focus is Background, or when the world does not allow
	// spawning objects.
	private bool CanImport
	{
		get
		{
			if (base.World.IsUserspace())
			{
				return false;
			}
			if (base.World.Focus == World.WorldFocus.Background)
			{
				return false;
			}
			if (!base.World.CanSpawnObjects())
			{
				return false;
			}
			return true;
		}
	}

	protected override void OnStart()
	{
		if (base.World.IsUserspace())
		{
			return;
		}
		base.InputInterface.FilesDropped += FilesDropped;
		_input = new ClipboardInputs();
		// Registers OnInputUpdate as the callback for this group. _input is only created here, so
		// it stays null in userspace worlds.
		base.Input.RegisterInputGroup(_input, this, OnInputUpdate);
	}

	private void OnInputUpdate()
	{
		if (!base.Engine.InputInterface.IsClipboardSupported || !CanImport)
		{
			return;
		}
		if (_input.Paste.Pressed)
		{
			List<string> pastedItems = new List<string>();
			if (base.InputInterface.Clipboard.ContainsImage)
			{
				// The bitmap is fetched in the background, then the dialog slot is built back in
				// world context and claimed by the local user. The user's name and the current
				// time form the item name.
				StartTask(async delegate
				{
					await default(ToBackground);
					Elements.Assets.Bitmap2D bitmap = await base.InputInterface.Clipboard.GetImage();
					await default(ToWorld);
					Slot root = LocalUserSpace.AddSlot("ImageImporter");
					root.PositionInFrontOfUser(float3.Backward, null, 0.7f, null, matchRotation: true, silent: true);
					ImageImportDialog dialog = root.AttachComponent<ImageImportDialog>();
					dialog.Paths.Add(new ImportItem(bitmap, $"{LocalUser.UserName} clipboard image {DateTime.Now}"));
					dialog.SetLocalUserAsImporting();
				});
			}
			else
			{
				if (base.InputInterface.Clipboard.ContainsFiles)
				{
					pastedItems = base.InputInterface.Clipboard.GetFiles().Result;
				}
				else if (base.InputInterface.Clipboard.ContainsText)
				{
					pastedItems.Add(base.InputInterface.Clipboard.GetText().Result);
				}
				if (pastedItems.Count > 0)
				{
					ImportData(pastedItems);
				}
			}
		}
		if (_input.Paste)
		{
			_input.BlockInputs();
		}
	}

	protected override void OnDispose()
	{
		if (!base.World.IsUserspace())
		{
			base.InputInterface.FilesDropped -= FilesDropped;
			base.OnDispose();
		}
	}

	private void FilesDropped(List<string> files, float2 point)
	{
		RunSynchronously(delegate
		{
			ImportData(files);
		});
	}

	private void ImportData(List<string> import)
	{
		if (!CanImport)
		{
			return;
		}
		// When Ctrl or V is virtually pressed from a source outside userspace, the whole import is
		// dropped if any item is a rooted path to an existing file or folder. Items that are not
		// local paths still go ahead.
		if (base.InputInterface.IsKeyVirtualPressed(Key.Control) || base.InputInterface.IsKeyVirtualPressed(Key.V))
		{
			if (!base.InputInterface.VirtualPressSource(Key.Control).IsUserspace() || !base.InputInterface.VirtualPressSource(Key.V).IsUserspace())
			{
				bool noLocalPaths = true;
				foreach (string item in import)
				{
					if (Path.IsPathRooted(item) && (File.Exists(item) || Directory.Exists(item)))
					{
						noLocalPaths = false;
						break;
					}
				}
				if (!noLocalPaths)
				{
					return;
				}
			}
		}
		Slot slot = base.World.AddSlot("Batch import");
		slot.PersistentSelf = false;
		slot.PositionInFrontOfUser(float3.Backward, null, 0.7f, null, matchRotation: true, silent: true);
		BatchFolderImporter.BatchImport(slot, import, base.InputInterface.GetKey(Key.LeftShift));
	}
}
