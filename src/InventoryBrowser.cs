using System;
using Elements.Core;
using FenrefenEngine.Store;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Shows a folder of the signed-in user's inventory and spawns its items into the focused world.
/// </summary>
[Category(new string[] { "Userspace" })]
public class InventoryBrowser : BrowserDialog
{
	/// <summary>
	/// The inventory of the userspace dash, which other parts of the engine open folders in.
	/// </summary>
	public static InventoryBrowser CurrentUserspaceInventory { get; set; }

	protected readonly SyncRef<Text> _pathText;

	public RecordDirectory CurrentDirectory { get; private set; }

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupBaseStyle(ui);
		ui.VerticalLayout(4f);
		ui.Style.MinHeight = 32f;
		_pathText.Target = ui.Text("", bestFit: false);
	}

	/// <summary>
	/// Opens the root of the signed-in user's inventory, or shows that no one is signed in.
	/// </summary>
	public void OpenDefault()
	{
		Open(Engine.Cloud?.InventoryRootDirectory, SlideSwapRegion.Slide.None);
	}

	public void Open(RecordDirectory directory, SlideSwapRegion.Slide slide)
	{
		CurrentDirectory = directory;
		SelectedItem.Target = null;
		if (_pathText.Target != null)
		{
			_pathText.Target.Content.Value = directory?.Path ?? this.GetLocalized("Inventory.NotLoggedIn".AsLocaleKey());
		}
	}

	/// <summary>
	/// Loads the record's object in front of the user in the focused world.
	/// </summary>
	public void Spawn(Record record)
	{
		World world = Engine.WorldManager.FocusedWorld;
		if (world == null || record?.AssetURI == null)
		{
			return;
		}
		world.RunSynchronously(delegate
		{
			Slot slot = world.LocalUserSpace.AddSlot(record.Name);
			floatQ rotation = world.LocalUserViewRotation;
			slot.GlobalPosition = world.LocalUserViewPosition + rotation * float3.Forward * 0.5f;
			slot.StartTask(async () => await slot.LoadObjectAsync(new Uri(record.AssetURI), record));
		});
	}
}
