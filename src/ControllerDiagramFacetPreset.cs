/*
 * Shows a picture of the controller layout on a facet and changes the picture to match the current
 * input device. Build attaches a StaticTexture2D to this component's slot and shows it through a
 * raw image under the facet root. On each common update, the code picks a layout asset, using the
 * screen layout in screen mode or otherwise the left controller's type. It writes that asset's URL
 * to the texture only when the choice changes.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

public class ControllerDiagramFacetPreset : FacetPreset
{
	protected readonly SyncRef<StaticTexture2D> _texture;

	/// <summary>
	/// URL last written to the texture, so an unchanged choice is not written again on every
	/// update.
	/// </summary>
	private Uri _lastUrl;

	protected override float2 DefaultSize => new float2(768f, 512f);

	protected override float2? AspectRatio => new float2(3f, 2f);

	protected override void Build(Facet facet, Slot root, int? oldVersion)
	{
		UIBuilder ui = new UIBuilder(root);
		_texture.Target = Slot.AttachComponent<StaticTexture2D>();
		// The size of the loaded texture is capped at 2048.
		_texture.Target.MaxSize.Value = 2048;
		ui.RawImage(_texture.Target);
	}

	protected override void OnCommonUpdate()
	{
		Uri uri = null;
		if (InputInterface.ScreenActive)
		{
			uri = OfficialAssets.Graphics.Controller_Layouts.Screen;
		}
		else
		{
			switch (InputInterface.GetControllerNode(Renderite.Shared.Chirality.Left))
			{
			case IndexController _:
				uri = OfficialAssets.Graphics.Controller_Layouts.Index;
				break;
			case ViveController _:
				uri = OfficialAssets.Graphics.Controller_Layouts.Vive;
				break;
			case WindowsMRController _:
				uri = OfficialAssets.Graphics.Controller_Layouts.WMR;
				break;
			case TouchController touchController:
				// Touch controllers of the Quest 2 model use the Rift S layout, and every other
				// Touch model uses the Rift CV1 layout.
				uri = ((touchController.TouchModel == TouchControllerModel.Quest_2) ? OfficialAssets.Graphics.Controller_Layouts.RiftS : OfficialAssets.Graphics.Controller_Layouts.RiftCV1);
				break;
			case CosmosController _:
				uri = OfficialAssets.Graphics.Controller_Layouts.Cosmos;
				break;
			default:
				uri = null;
				break;
			}
		}
		// A null choice, from an unrecognised controller, leaves the last image in place instead
		// of clearing it.
		if (uri != _lastUrl && uri != null)
		{
			_texture.Target.URL.Value = uri;
			_lastUrl = uri;
		}
	}
}
