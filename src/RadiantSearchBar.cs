using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// A search field: the text typed into it is the search term (set as the edit ends), and a note
/// shows while the search runs.
/// </summary>
[Category(new string[] { "Radiant UI" })]
public class RadiantSearchBar : Component
{
	public readonly Sync<string> SearchTerm;

	public readonly Sync<bool> IsSearching;

	protected override void OnAttach()
	{
		base.OnAttach();
		UIBuilder ui = new UIBuilder(Slot);
		RadiantUI_Constants.SetupDefaultStyle(ui);
		ui.HorizontalLayout(8f);
		ui.Style.FlexibleWidth = 1f;
		TextField field = ui.TextField(null, nullContent: "Search.Hint".AsLocaleKey());
		field.Text.Content.DriveFrom(SearchTerm, writeBack: true);
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = 160f;
		ui.Text("Search.Searching".AsLocaleKey()).EnabledField.DriveFrom(IsSearching);
		ui.NestOut();
	}
}
