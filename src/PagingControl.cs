using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Pages through a list of results: the items skipped move back and forth by a page, and the page
/// shows as "page / pages" (just the page while the total is not known).
/// </summary>
[Category(new string[] { "Radiant UI" })]
public class PagingControl : Component
{
	public readonly Sync<int> ItemsPerPage;

	public readonly Sync<int> TotalItems;

	public readonly Sync<bool> HasMoreItems;

	public readonly Sync<int> SkipItems;

	protected readonly SyncRef<Text> _pageText;

	protected override void OnAwake()
	{
		base.OnAwake();
		ItemsPerPage.Value = 20;
	}

	public void BuildUI(UIBuilder ui, float spacing)
	{
		ui.HorizontalLayout(spacing);
		ui.Button("<", (IButton b, ButtonEventData e) => SkipItems.Value = MathX.Max(0, SkipItems.Value - MathX.Max(1, ItemsPerPage.Value)));
		_pageText.Target = ui.Text("");
		ui.Button(">", (IButton b, ButtonEventData e) => NextPage());
		ui.NestOut();
	}

	private void NextPage()
	{
		int next = SkipItems.Value + MathX.Max(1, ItemsPerPage.Value);
		if (HasMoreItems.Value || next < TotalItems.Value)
		{
			SkipItems.Value = next;
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (_pageText.Target == null)
		{
			return;
		}
		int perPage = MathX.Max(1, ItemsPerPage.Value);
		int page = SkipItems.Value / perPage + 1;
		int pages = (TotalItems.Value + perPage - 1) / perPage;
		_pageText.Target.Content.Value = pages > 0 ? page + " / " + pages : page.ToString();
	}
}
