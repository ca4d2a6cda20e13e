using Elements.Core;

namespace FenrefenEngine;

public partial class LegacySegmentCircleProgress
{
	/// <summary>
	/// Builds the indicator: a ring tinted by the stage, the progress text in it and the detail
	/// text under it, and the progress bar interface that reports into them.
	/// </summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		Slot ring = Slot.AddSlot("Ring");
		UnlitMaterial material = ring.AttachComponent<UnlitMaterial>();
		ring.AttachMesh<QuadMesh>(material).Size.Value = new float2(0.1f, 0.1f);
		_material.Target = material;
		_tint.Target = material.TintColor;
		_progressText.Target = AddText("Progress", float3.Zero, 0.3f);
		_detailText.Target = AddText("Detail", float3.Down * 0.07f, 0.15f);
		ProgressBarInterface progress = Slot.AttachComponent<ProgressBarInterface>();
		progress.Stage.Target = Stage;
		progress.ProgressText.Target = _progressText.Target.Text;
		progress.DetailText.Target = _detailText.Target.Text;
	}

	private TextRenderer AddText(string name, float3 position, float size)
	{
		Slot slot = Slot.AddSlot(name);
		slot.LocalPosition = position;
		TextRenderer text = slot.AttachComponent<TextRenderer>();
		text.Size.Value = size;
		text.Color.Value = colorX.White;
		return text;
	}
}
