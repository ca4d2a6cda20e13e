/*
 * Base for import wizards. It holds the items to import and the one user allowed to drive the
 * dialog, builds the shared page layout, and places each imported item on a grid where the dialog
 * stands.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public abstract class ImportDialog : WizardForm
{
	/// <summary>
	/// Minimum height of each row in a vertical page; ItemSpacing is the gap between rows.
	/// </summary>
	public const float ItemHeight = 64f;

	public const float ItemSpacing = 4f;

	/// <summary>
	/// Set once by SetLocalUserAsImporting. CanInteract compares against it, so while it is null no
	/// user can interact.
	/// </summary>
	private User _importingUser;

	public List<ImportItem> Paths = new List<ImportItem>();

	protected override float2 CanvasSize => new float2(500f, 1000f);

	protected bool CanInteract => _importingUser == LocalUser;

	internal void SetLocalUserAsImporting()
	{
		if (_importingUser != null)
		{
			throw new System.InvalidOperationException("Importing user is already set!");
		}
		_importingUser = base.LocalUser;
	}

	protected UIBuilder SetupSection(UIBuilder ui, LocaleString title, bool backButton = true)
	{
		// Splits the page into a 128-unit title header and a body. With backButton, a 64-unit
		// strip at the bottom of the body holds a red Back button calling Return, and the returned
		// builder is nested in the rest of the body.
		ui.HorizontalHeader(128f, out var header, out var footer);
		ui.ForceNext = header;
		ui.Text(in title).Color.Value = RadiantUI_Constants.HEADING_COLOR;
		ui.NestInto(footer);
		ui.Style.ButtonTextAlignment = Alignment.MiddleLeft;
		if (backButton)
		{
			ui.HorizontalFooter(64f, out var backButtonArea, out footer);
			ui.ForceNext = backButtonArea;
			LocaleString buttonText = "General.Back".AsLocaleKey();
			colorX? backgroundColor = RadiantUI_Constants.Sub.RED;
			ButtonEventHandler onPress = Return;
			ui.Button(in buttonText, in backgroundColor, onPress);
			ui.NestInto(footer);
		}
		return ui;
	}

	protected void SetupVertical(UIBuilder ui)
	{
		ui.ScrollArea(Alignment.TopCenter);
		ui.VerticalLayout(ItemSpacing, 0f, Alignment.TopCenter, null, null);
		ui.FitContent(SizeFit.Disabled, SizeFit.MinSize);
		ui.Style.MinHeight = ItemHeight;
	}

	protected void SetupCheckbox(UIBuilder ui, IField<bool> field, LocaleString label)
	{
		ui.HorizontalLayout(4f, 0f, null);
		UIBuilderEditors.BooleanMemberEditor(ui, field);
		ui.Style.FlexibleWidth = 100f;
		ui.Text(in label);
		ui.Style.FlexibleWidth = -1f;
		ui.NestOut();
	}

	/// <summary>
	/// Imports every path through the given import, each on a slot of its own in a grid where the
	/// dialog stands, each one undoable once it succeeds, and closes the dialog.
	/// </summary>
	protected void ImportPaths(Func<Slot, ImportItem, Task<Result>> import)
	{
		float3 position = Slot.GlobalPosition;
		floatQ rotation = Slot.GlobalRotation;
		float scale = World.LocalUserGlobalScale;
		// Grid width is the rounded-up square root of the item count, at least 1: 5 items give
		// sqrt 2.24, so rows of 3.
		int rowSize = MathX.Max(1, MathX.CeilToInt(MathX.Sqrt(Paths.Count)));
		int index = 0;
		foreach (ImportItem item in Paths)
		{
			Slot slot = LocalUserSpace.AddSlot(item.itemName ?? "Import");
			// index is passed by ref and the loop never increments it, so advancing it is up to
			// GridOffset.
			float3 cell = UniversalImporter.GridOffset(ref index, rowSize);
			// The grid offset is rotated into the dialog's orientation and scaled by the grid
			// spacing times the user's scale.
			slot.GlobalPosition = position + rotation * (cell * (UniversalImporter.GRID_SPACING * scale));
			slot.GlobalRotation = rotation;
			slot.LocalScale *= scale;
			UniversalImporter.UndoableImport(slot, () => import(slot, item));
		}
		Slot.Destroy();
	}

	[SyncMethod(typeof(Delegate), null)]
	protected void AsRawFile(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			ImportPaths(async (slot, item) =>
			{
				await UniversalImporter.ImportRawFile(slot, item);
				return Result.Success();
			});
		}
	}
}
