/*
 * Gives UI components a RectTransform, reusing one on the slot or attaching one, and checks again
 * on attach and on start.
 */
namespace FenrefenEngine.UIX;

public abstract class UIComponent : Component
{
	public RectTransform RectTransform { get; internal set; }

	protected override void OnAttach()
	{
		base.OnAttach();
		EnsureRectTransform();
	}

	protected override void OnStart()
	{
		base.OnStart();
		EnsureRectTransform();
	}

	private void EnsureRectTransform()
	{
		if (RectTransform == null)
		{
			RectTransform = Slot.GetComponentOrAttach<RectTransform>();
		}
	}
}
