/*
 * Turns a dash screen into a 64 by 36 cell grid container with a background and an edit overlay.
 * It answers which preset initializer, if any, sits on the grid. On load, older versions are
 * upgraded in steps: each step whose threshold the saved version is below queues its own
 * after-load callback, so a version 0 save runs all three.
 */
using System;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Radiant UI/Screens" })]
public class GridContainerScreen : RadiantDashScreen
{
	protected readonly SyncRef<GridContainer> _gridContainer;

	public override int Version => 8;

	public GridContainer GridContainer => _gridContainer.Target;

	protected override void OnAttach()
	{
		base.OnAttach();
		Icon.Value = OfficialAssets.Common.Icons.Circle;
		Label.Value = "(empty)";
		ActiveColor.Value = RandomX.Hue;
		_gridContainer.Target = SetupAsGridContainer(new int2(64, 36), 8f);
		Slot targetSlot = GridContainer.BackgroundRoot.Slot;
		BuildBackground(targetSlot);
		GridContainerAnimatedEditVisual.Setup(GridContainer, targetSlot.AddSlot("EditGrid"));
		base.Slot.AttachComponent<DynamicVariableSpace>();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		int typeVersion = control.GetTypeVersion(GetType());
		// Version 0 saves lack the DynamicVariableSpace that OnAttach now adds.
		if (typeVersion == 0)
		{
			control.OnLoaded(this, delegate
			{
				base.Slot.AttachComponent<DynamicVariableSpace>();
			});
		}
		if (typeVersion < 2)
		{
			control.OnLoaded(this, delegate
			{
				// Saves before version 2 get a cell count computed from BaseResolution; their
				// fixed cell size is cleared and the last data is recomputed for the same rect.
				int2 gridSize = _gridContainer.Target.ComputeGridSizeForRect(BaseResolution.Value);
				_gridContainer.Target.CellCount.Value = gridSize;
				_gridContainer.Target.CellSize.Value = null;
				_gridContainer.Target.ComputeLastDataForRect(BaseResolution.Value);
			});
		}
		if (typeVersion < 3)
		{
			control.OnLoaded(this, delegate
			{
				Image background = _gridContainer.Target.BackgroundRoot.Slot.GetComponent<Image>();
				if (background != null)
				{
					background.Tint.Value = UserspaceRadiantDash.DEFAULT_BACKGROUND;
				}
			});
		}
	}

	public GridContainerPreset GetGridContainerPreset()
	{
		return GridContainer.Slot.GetComponent<GridContainerPreset>();
	}

	public Type GetPresetType()
	{
		// Null when the grid has no GridContainerPreset, so HasPreset(null) is true for a grid
		// without a preset.
		return GetGridContainerPreset()?.InitializerType;
	}

	public bool HasPreset(Type initializer)
	{
		return initializer == GetPresetType();
	}
}
