using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Colors a text renderer like the legacy element it labels, following that element's style and
/// state (gray while disabled); without an element, in BaseColor.
/// </summary>
[Category("UI/Physical")]
public class LegacyLabel : Component
{
	public readonly SyncRef<TextRenderer> TextRenderer;

	public readonly Sync<colorX> BaseColor;

	public readonly SyncRef<ILegacyUIElement> BaseColorElement;

	protected override void OnCommonUpdate()
	{
		TextRenderer text = TextRenderer.Target;
		if (text == null)
		{
			return;
		}
		ILegacyUIElement element = BaseColorElement.Target;
		text.Color.Value = element == null ? BaseColor.Value : element.Style.GetColor(element, Slot);
	}
}
