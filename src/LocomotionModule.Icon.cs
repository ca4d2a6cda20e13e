using Elements.Core;

namespace FenrefenEngine;

public abstract partial class LocomotionModule
{
	/// <summary>
	/// Follows changes of the module's default icon and color: each is replaced by the new default
	/// unless the user changed it from the default it had.
	/// </summary>
	private void UpdateIconAndColor()
	{
		if (_lastDefaultIcon.Value != DefaultIcon)
		{
			bool isDefault = Icon.Target == null || (Icon.Target is StaticTexture2D texture && texture.URL.Value == _lastDefaultIcon.Value);
			if (isDefault && DefaultIcon != null)
			{
				Icon.Target = Slot.AttachTexture(DefaultIcon);
			}
			_lastDefaultIcon.Value = DefaultIcon;
		}
		if (_lastDefaultColor.Value != DefaultColor)
		{
			if (!_lastDefaultColor.Value.HasValue || Color.Value == _lastDefaultColor.Value.Value)
			{
				Color.Value = DefaultColor;
			}
			_lastDefaultColor.Value = DefaultColor;
		}
	}
}
