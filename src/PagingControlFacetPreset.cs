/*
 * Builds a paging control with 8-unit padding and binds its fields to named variables. Build
 * stores the control in a reference and then calls Setup with default names; Setup can be called
 * again with other names.
 */
#nullable disable
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class PagingControlFacetPreset : FacetPreset
{
  /// <summary>
  /// Set by Build. Setup reads Target without a null check, so it needs Build to have run first.
  /// </summary>
  protected readonly SyncRef<PagingControl> _pagingControl;

  public override int Version => 3;

  protected override float2 DefaultSize => new float2(256f, 64f);

  protected override void Build(Facet facet, Slot root, int? oldVersion)
  {
    UIBuilder ui = new UIBuilder(root);
    RadiantUI_Constants.SetupDefaultStyle(ui);
    PagingControl pagingControl = root.AttachComponent<PagingControl>();
    pagingControl.BuildUI(ui, 8);
    this._pagingControl.Target = pagingControl;
    root.GetComponent<RectTransform>().AddFixedPadding(8f);
    this.Setup("MaxItems", "TotalResults", "HasMoreResults", "SkipItems");
  }

  public void Setup(
    string itemsPerPage,
    string totalItems,
    string hasMoreItems,
    string skipItems)
  {
    PagingControl target = this._pagingControl.Target;
    // Items per page and skip count are synced both ways with their variables, while total items
    // and the has-more flag are only driven from theirs.
    target.ItemsPerPage.SyncWithVariable<int>(itemsPerPage, false, false);
    target.TotalItems.DriveFromVariable<int>(totalItems);
    target.HasMoreItems.DriveFromVariable<bool>(hasMoreItems);
    target.SkipItems.SyncWithVariable<int>(skipItems, false, false);
  }
}
