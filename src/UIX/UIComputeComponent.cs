using System.Threading.Tasks;

namespace FenrefenEngine.UIX;

/// <summary>
/// A UI component that the canvas computes: its RectTransform copies its settings in
/// PrepareCompute once per change cycle, and FlagChanges tells the RectTransform when a change of
/// this component needs a new compute.
/// </summary>
public abstract class UIComputeComponent : UIComponent
{
	public virtual bool RequiresPreLayoutCompute => false;

	/// <summary>
	/// Copies the synced settings into the fields the compute pass reads.
	/// </summary>
	public abstract void PrepareCompute();

	protected abstract void FlagChanges(RectTransform rect);

	/// <summary>
	/// Runs before layout when RequiresPreLayoutCompute is true; the canvas awaits it.
	/// </summary>
	public virtual ValueTask PreLayoutCompute()
	{
		return default(ValueTask);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		RectTransform?.NotifyComponentsChanged();
	}

	protected override void OnStart()
	{
		base.OnStart();
		RectTransform?.NotifyComponentsChanged();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (RectTransform != null && !RectTransform.IsRemoved)
		{
			FlagChanges(RectTransform);
		}
	}

	/// <summary>
	/// The RectTransform drops this component on its next compute once it is gone from the slot.
	/// </summary>
	protected override void OnDestroy()
	{
		RectTransform rect = Slot?.GetComponent<RectTransform>();
		if (rect != null && !rect.IsRemoved)
		{
			rect.NotifyComponentsChanged();
		}
		base.OnDestroy();
	}
}
