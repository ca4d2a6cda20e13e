namespace FenrefenEngine.UIX;

/// <summary>
/// The driving half of RectSizeDriver.
/// </summary>
public partial class RectSizeDriver
{
	/// <summary>
	/// Writes the computed size of the rect, times Scale, into the driven field.
	/// </summary>
	private void ScopedUpdate()
	{
		if (TargetSize.IsLinkValid && RectTransform != null)
		{
			TargetSize.Target.Value = RectTransform.LocalComputeRect.size * Scale.Value;
		}
	}
}
