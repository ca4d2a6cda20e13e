/*
 * Import dialog for images whose root page offers presets; each preset sets the projection, stereo
 * layout and flags, then calls RunImport. The stereo presets set only the projection and open a
 * second page, where the chosen layout starts the import. Every handler checks CanInteract, so
 * only the user marked as importing can pick a preset.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using System;

namespace FenrefenEngine;

[Category(new string[] { "UI/Dialogs" })]
public partial class ImageImportDialog : ImportDialog
{
	// Projection for the import, Perspective by default; every root-page preset except LUT sets
	// it.
	protected readonly Sync<ImageProjection> _projection;

	// Stereo layout, None by default; the mono presets reset it to None and the layout page sets
	// it.
	protected readonly Sync<StereoLayout> _layout;

	// Set to true only by the Screenshot preset.
	protected readonly Sync<bool> _screenshot;

	// Set together with _uncompressed by the PixelArt preset.
	protected readonly Sync<bool> _pointFiltering;

	protected readonly Sync<bool> _uncompressed;

	// Set to true only by the Sprite preset.
	protected readonly Sync<bool> _alphaBleed;

	// Set to true only by the LUT preset.
	protected readonly Sync<bool> _lut;

	protected override LocaleString Title => "Importer.Image.Title".AsLocaleKey();

	// The LUT preset touches neither field, so it imports with these defaults unless a stereo
	// preset changed the projection before Back was pressed.
	protected override void OnAwake()
	{
		base.OnAwake();
		_projection.Value = ImageProjection.Perspective;
		_layout.Value = StereoLayout.None;
	}

	[SyncMethod(typeof(Action<UIBuilder>), new string[] { })]
	protected override void OpenRoot(UIBuilder ui)
	{
		// First page, built without a back button; its last button imports the items as raw files
		// instead.
		ui = SetupSection(ui, "Importer.Image.Prompt".AsLocaleKey(), backButton: false);
		SetupVertical(ui);
		ui.Button("Importer.Image.Regular".AsLocaleKey(), Preset_Image);
		ui.Button("Importer.Image.Screenshot".AsLocaleKey(), Preset_Screenshot);
		ui.Button("Importer.Image.PixelArt".AsLocaleKey(), Preset_PixelArt);
		ui.Button("Importer.Image.Sprite".AsLocaleKey(), Preset_Sprite);
		ui.Button("Importer.Image.360".AsLocaleKey(), Preset_360);
		ui.Button("Importer.Image.StereoPhoto".AsLocaleKey(), Preset_StereoImage);
		ui.Button("Importer.Image.Stereo360".AsLocaleKey(), Preset_Stereo360);
		ui.Button("Importer.Image.180".AsLocaleKey(), Preset_180);
		ui.Button("Importer.Image.Stereo180".AsLocaleKey(), Preset_Stereo180);
		ui.Button("Importer.Image.LUT".AsLocaleKey(), Preset_LUT);
		ui.Button("Importer.General.AsRawFile".AsLocaleKey(), AsRawFile);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_Image(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_projection.Value = ImageProjection.Perspective;
			_layout.Value = StereoLayout.None;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_Screenshot(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			// Same as the regular preset plus the screenshot flag.
			_projection.Value = ImageProjection.Perspective;
			_layout.Value = StereoLayout.None;
			_screenshot.Value = true;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_PixelArt(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_projection.Value = ImageProjection.Perspective;
			_layout.Value = StereoLayout.None;
			_pointFiltering.Value = true;
			_uncompressed.Value = true;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_Sprite(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_projection.Value = ImageProjection.Perspective;
			_layout.Value = StereoLayout.None;
			_alphaBleed.Value = true;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_360(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_projection.Value = ImageProjection.Equirectangular360;
			_layout.Value = StereoLayout.None;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_StereoImage(IButton button, ButtonEventData eventData)
	{
		// Only the projection is set here; the import starts once a layout is chosen on the
		// MenuStereoLayout page.
		if (CanInteract)
		{
			_projection.Value = ImageProjection.Perspective;
			Open(MenuStereoLayout);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_Stereo360(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_projection.Value = ImageProjection.Equirectangular360;
			Open(MenuStereoLayout);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_180(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_projection.Value = ImageProjection.Equirectangular180;
			_layout.Value = StereoLayout.None;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_Stereo180(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_projection.Value = ImageProjection.Equirectangular180;
			Open(MenuStereoLayout);
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_LUT(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_lut.Value = true;
			RunImport();
		}
	}

	[SyncMethod(typeof(Action<UIBuilder>), new string[] { })]
	private void MenuStereoLayout(UIBuilder ui)
	{
		// Unlike the root page, this one gets a back button. LR buttons map to the plain layouts
		// and RL buttons to the Inverted ones.
		ui = SetupSection(ui, "Importer.ImageVideo.LayoutPrompt".AsLocaleKey());
		SetupVertical(ui);
		ui.Button("Importer.ImageVideo.LayoutHorizontalLR".AsLocaleKey(), Preset_HorizontalLR);
		ui.Button("Importer.ImageVideo.LayoutHorizontalRL".AsLocaleKey(), Preset_HorizontalRL);
		ui.Button("Importer.ImageVideo.LayoutVerticalLR".AsLocaleKey(), Preset_VerticalLR);
		ui.Button("Importer.ImageVideo.LayoutVerticalRL".AsLocaleKey(), Preset_VerticalRL);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_HorizontalLR(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_layout.Value = StereoLayout.Horizontal;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_HorizontalRL(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_layout.Value = StereoLayout.HorizontalInverted;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_VerticalLR(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_layout.Value = StereoLayout.Vertical;
			RunImport();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void Preset_VerticalRL(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			_layout.Value = StereoLayout.VerticalInverted;
			RunImport();
		}
	}

	// Button-shaped form of RunImport with the same CanInteract check.
	private void RunImport(IButton button, ButtonEventData eventData)
	{
		if (CanInteract)
		{
			RunImport();
		}
	}
}
