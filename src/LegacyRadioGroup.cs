using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Holds the radios that join it and the one selected among them. The options are ordered by
/// their order number, then by creation. When the selection changes, the choice point glides from
/// the old radio to the new one; the radios fade while it passes through them.
/// </summary>
[Category(new string[] { "UI/Physical" })]
public class LegacyRadioGroup : LegacyUIElement, IRadioGroup
{
	[DefaultValue(true)]
	public readonly Sync<bool> IsEnabled_Field;

	public readonly Sync<colorX> Color_Field;

	protected readonly SyncRef<LegacyRadio> _selected;

	// Each client keeps its own list: radios register when their group reference arrives.
	private readonly List<LegacyRadio> _options = new List<LegacyRadio>();

	private LegacyRadio _lastSelected;

	private float3 _choiceFrom;

	/// <summary>
	/// Where the choice point is, in global space: at the selected radio once the glide ends.
	/// </summary>
	public float3 ChoiceGlobalPosition { get; private set; }

	/// <summary>
	/// The glide's progress from 0 (just changed) to 1 (arrived).
	/// </summary>
	public float SelectedAnimLerp { get; private set; } = 1f;

	public bool IsEnabled
	{
		get => IsEnabled_Field.Value;
		set => IsEnabled_Field.Value = value;
	}

	public colorX OverrideColor
	{
		get => Color_Field.Value;
		set => Color_Field.Value = value;
	}

	public IRadio Selected
	{
		get => _selected.Target;
		set => _selected.Target = (LegacyRadio)value;
	}

	/// <summary>
	/// -1 when nothing is selected; setting -1 clears the selection.
	/// </summary>
	public int SelectedIndex
	{
		get => _selected.Target == null ? -1 : IndexOfOption(_selected.Target);
		set => Selected = value < 0 ? null : _options[value];
	}

	public int OptionCount => _options.Count;

	public int IndexOfOption(LegacyRadio radio)
	{
		return _options.IndexOf(radio);
	}

	internal void Register(LegacyRadio radio)
	{
		if (_options.Contains(radio))
		{
			return;
		}
		_options.Add(radio);
		_options.Sort((LegacyRadio a, LegacyRadio b) => a.OrderNumber != b.OrderNumber ? a.OrderNumber.CompareTo(b.OrderNumber) : a.ReferenceID.CompareTo(b.ReferenceID));
	}

	internal void Unregister(LegacyRadio radio)
	{
		_options.Remove(radio);
	}

	protected override void OnCommonUpdate()
	{
		LegacyRadio selected = _selected.Target;
		if (selected != _lastSelected)
		{
			// The glide starts where the point is now; a first selection starts at the radio itself.
			_choiceFrom = _lastSelected == null || selected == null ? selected?.Slot.GlobalPosition ?? ChoiceGlobalPosition : ChoiceGlobalPosition;
			_lastSelected = selected;
			SelectedAnimLerp = 0f;
		}
		if (selected == null)
		{
			return;
		}
		// The glide takes a quarter of a second.
		SelectedAnimLerp = SelectedAnimLerp.Progress01(Time.Delta * 4f);
		float3 target = selected.Slot.GlobalPosition;
		ChoiceGlobalPosition = MathX.Lerp(in _choiceFrom, in target, MathX.SmoothStep(SelectedAnimLerp));
	}
}
