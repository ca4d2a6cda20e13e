/*
 * Attaches a search bar with 8-unit padding and binds it to named variables. Build stores the bar
 * in a reference before calling Setup with default names.
 */
#nullable disable
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class SearchBarFacetPreset : FacetPreset
{
  /// <summary>
  /// Set by Build; Setup reads Target without a null check.
  /// </summary>
  protected readonly SyncRef<RadiantSearchBar> _searchBar;

  public override int Version => 3;

  protected override float2 DefaultSize => new float2(1024f, 64f);

  protected override void Build(Facet facet, Slot root, int? oldVersion)
  {
    this._searchBar.Target = root.AttachComponent<RadiantSearchBar>();
    root.GetComponent<RectTransform>().AddFixedPadding(8f);
    this.Setup("SearchTerm", "IsSearching");
  }

  public void Setup(string searchTerm, string isSearching)
  {
    RadiantSearchBar target = this._searchBar.Target;
    // The search term syncs both ways, while IsSearching is only driven from its variable.
    target.SearchTerm.SyncWithVariable<string>(searchTerm, false, false);
    target.IsSearching.DriveFromVariable<bool>(isSearching);
  }
}
