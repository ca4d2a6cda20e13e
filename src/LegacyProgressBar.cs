using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A bar filled from its left end by Progress (0 to 1), with the percentage written on it.
/// </summary>
[Category("UI/Physical")]
public class LegacyProgressBar : LegacyFieldBase
{
	[DefaultValue(true)]
	public readonly Sync<bool> IsEnabled_Field;

	public readonly Sync<float> Progress;

	protected readonly FieldDrive<string> _textDrive;

	protected readonly DriveRef<BevelStripeMesh> _fill;

	protected readonly FieldDrive<float3> _fillPosition;

	protected readonly DriveRef<PBS_RimMetallic> _fillMaterial;

	protected override bool TextEditable => false;

	public override bool IsEnabled
	{
		get => IsEnabled_Field.Value;
		set => IsEnabled_Field.Value = value;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_textDrive.Target = _textRenderer.Target.Text;
		Slot fill = Slot.AddSlot("Fill");
		_fillPosition.Target = fill.Position_Field;
		_fillMaterial.Target = fill.AttachComponent<PBS_RimMetallic>();
		_fill.Target = fill.AttachMesh<BevelStripeMesh>(_fillMaterial.Target);
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		float progress = MathX.Clamp01(Progress.Value);
		if (_textDrive.IsLinkValid)
		{
			_textDrive.Target.Value = MathX.RoundToInt(progress * 100f) + "%";
		}
		if (_fill.Target == null)
		{
			return;
		}
		// The fill starts at the bar's left end and sits just in front of it.
		float width = Width * progress;
		_fillPosition.Target.Value = new float3((width - Width) * 0.5f, 0f, Thickness * -0.25f);
		_fill.Target.Width = width;
		_fill.Target.Height = Height * 0.8f;
		_fill.Target.Thickness = Thickness;
		_fill.Target.Slant = Slant;
		// The fill is the bar's color lightened by half white.
		Style.UpdateMaterial(_fillMaterial.Target, Slot, colorX.AlphaBlend(colorX.White.SetA(0.5f), OverrideColor), IsEnabled, flat: true);
	}
}
