using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// Clips the children of its element to the shape of the element's graphic. The graphic itself
/// is drawn only when ShowMaskGraphic is on.
/// </summary>
[Category(new string[] { "UIX" })]
public class Mask : UIComputeComponent
{
	public readonly Sync<bool> ShowMaskGraphic;

	private bool _showMaskGraphic;

	protected override void OnAwake()
	{
		base.OnAwake();
		ShowMaskGraphic.Value = true;
	}

	/// <summary>
	/// A change of visibility rebuilds the chunks, since the mask materials depend on it.
	/// </summary>
	public override void PrepareCompute()
	{
		if (_showMaskGraphic != ShowMaskGraphic.Value)
		{
			_showMaskGraphic = ShowMaskGraphic.Value;
			RectTransform.Canvas?.MarkGraphicChunksDirty();
		}
	}

	protected override void FlagChanges(RectTransform rect)
	{
		if (ShowMaskGraphic.GetWasChangedAndClear())
		{
			rect.NotifyComponentsChanged();
		}
	}
}
