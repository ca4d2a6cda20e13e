/*
 * Edits a numeric member through a slider paired with a text editor bound to the same target and
 * path. BuildUI lays out both and drives the slider value. OnAwake hooks user changes on that
 * value, and those changes are written back to the member after conversion to its type. OnChanges
 * pushes the member's value into the slider as a float and recolors it. Min, Max, Integers and
 * TextFormat read and write the built controls directly, so they need BuildUI to have run first.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using System;

#nullable disable
namespace FenrefenEngine
{
  [Category(new string[] {"Hidden"})]
  public class SliderMemberEditor : MemberEditor
  {
    protected readonly SyncRef<Slider<float>> _slider;
    protected readonly FieldDrive<float> _sliderValue;
    protected readonly SyncRef<PrimitiveMemberEditor> _textEditor;

    public float Min
    {
      get => (float) this._slider.Target.Min;
      set => this._slider.Target.Min.Value = value;
    }

    public float Max
    {
      get => (float) this._slider.Target.Max;
      set => this._slider.Target.Max.Value = value;
    }

    public bool Integers
    {
      get => (bool) this._slider.Target.Integers;
      set => this._slider.Target.Integers.Value = value;
    }

    public string TextFormat
    {
      get => (string) this._textEditor.Target.Format;
      set => this._textEditor.Target.Format.Value = value;
    }

    protected override void OnAwake()
    {
      base.OnAwake();
      // Slider changes made by the user reach SliderValueChanged rather than only moving the
      // slider.
      this._sliderValue.SetupValueSetHook(new HookFieldSetter<float>(this.SliderValueChanged));
    }

    private void SliderValueChanged(IField<float> field, float value) => this.SetMemberAsFloat(value);

    protected override void BuildUI(UIBuilder ui)
    {
      ui.HorizontalLayout(4f);
      ui.Style.FlexibleWidth = 100f;
      this._slider.Target = ui.Slider(24f, 0f, 0f, 1f, false);
      this._sliderValue.Target = this._slider.Target.Value;
      // The slider takes the flexible width; the text editor after it keeps a fixed minimum of 48.
      ui.Style.FlexibleWidth = -1f;
      ui.Style.MinWidth = 48f;
      // Typing in this editor changes the same member the slider edits.
      this._textEditor.Target = ui.PrimitiveMemberEditor(this._target.Target, (string) this._path);
    }

    protected override void OnChanges()
    {
      base.OnChanges();
      // Keeps the slider in step with the member after changes made elsewhere.
      if (this._sliderValue.Target != null)
        this._sliderValue.Target.Value = this.GetMemberAsFloat();
      if (this._slider.Target == null)
        return;
      Slider<float> target = this._slider.Target;
      colorX color = this.GetFieldColor(new colorX?(RadiantUI_Constants.TEXT_COLOR));
      target.SetColors(in color);
    }

    // A null or non-IConvertible member reads as 0.
    private float GetMemberAsFloat() => this.GetMemberValue() is IConvertible memberValue ? memberValue.ToSingle(null) : 0.0f;

    private void SetMemberAsFloat(float value)
    {
      // The float is converted to the member's actual type, so an int member given 3.7 stores 4. A
      // target type IConvertible cannot handle throws here.
      object convertedValue = ((IConvertible) value).ToType(this.Accessor.TargetType, null);
      this.SetMemberValue(convertedValue);
    }
  }
}
