using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// The inspector's editor of a texture reference: the reference editor's row above a preview of
/// the referenced texture, which follows the reference.
/// </summary>
[Category(new string[] { "Hidden" })]
public class TextureRefEditor : Component
{
	public void Setup(AssetRef<ITexture2D> target, bool isNormalMap)
	{
		UIBuilder ui = new UIBuilder(base.Slot);
		RadiantUI_Constants.SetupEditorStyle(ui);
		ui.VerticalLayout(4f);
		ui.Style.MinHeight = 24f;
		base.Slot.AttachComponent<RefEditor>().Setup(target, ui);
		ui.Style.MinHeight = -1f;
		ui.Style.FlexibleHeight = 1f;
		RawImage preview = ui.RawImage(null);
		preview.PreserveAspect.Value = true;
		preview.Texture.DriveFrom(target);
		if (isNormalMap)
		{
			// A normal map shows as its raw data; the label tells what the colours are.
			ui.NestInto(preview.Slot);
			ui.Text("Normal map", bestFit: true, Alignment.BottomRight);
			ui.NestOut();
		}
		ui.NestOut();
	}
}
