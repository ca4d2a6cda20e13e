namespace FenrefenEngine;

public partial class SimpleAwayIndicator
{
	/// <summary>
	/// Data saved before version 1 named no renderer: the indicator switched the one on its own
	/// slot, so that one becomes its target.
	/// </summary>
	private void OnLegacyLoaded()
	{
		if (Renderer.Target == null)
		{
			Renderer.Target = Slot.GetComponent<MeshRenderer>();
		}
	}
}
