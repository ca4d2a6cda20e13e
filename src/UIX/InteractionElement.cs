using Elements.Core;

namespace FenrefenEngine.UIX;

/// <summary>
/// A UI element that is hovered and pressed through its canvas. Its colour drivers show the
/// state: normal, highlighted while hovered, pressed, or disabled.
/// </summary>
public abstract class InteractionElement : UIController, IUIInteractable
{
	public enum ColorMode
	{
		/// <summary>
		/// The target takes the state colour.
		/// </summary>
		Explicit,
		/// <summary>
		/// The target takes the base colour times the state colour.
		/// </summary>
		Multiply,
		/// <summary>
		/// The target takes the base colour plus the state colour.
		/// </summary>
		Additive
	}

	/// <summary>
	/// Drives one colour field from the element's state.
	/// </summary>
	public class ColorDriver : SyncObject
	{
		public readonly FieldDrive<colorX> ColorDrive;

		public readonly Sync<ColorMode> TintColorMode;

		public readonly Sync<colorX> NormalColor;

		public readonly Sync<colorX> HighlightColor;

		public readonly Sync<colorX> PressColor;

		public readonly Sync<colorX> DisabledColor;

		protected override void OnAwake()
		{
			base.OnAwake();
			TintColorMode.Value = ColorMode.Multiply;
			SetColors(colorX.White);
		}

		/// <summary>
		/// Highlight is a little lighter, press a little darker and disabled half transparent.
		/// </summary>
		public void SetColors(in colorX color)
		{
			NormalColor.Value = color;
			HighlightColor.Value = MathX.LerpUnclamped(color, colorX.White, 0.1f);
			PressColor.Value = MathX.LerpUnclamped(color, colorX.Black, 0.3f);
			DisabledColor.Value = color.SetA(color.a * 0.5f);
		}

		internal void Update(in colorX baseColor, bool enabled, bool hovering, bool pressed)
		{
			if (!ColorDrive.IsLinkValid)
			{
				return;
			}
			colorX state = (!enabled ? DisabledColor.Value : (pressed ? PressColor.Value : (hovering ? HighlightColor.Value : NormalColor.Value))).ToProfile(baseColor.Profile);
			ColorDrive.Target.Value = TintColorMode.Value switch
			{
				ColorMode.Multiply => baseColor * state,
				ColorMode.Additive => new colorX(baseColor.r + state.r, baseColor.g + state.g, baseColor.b + state.b, baseColor.a, baseColor.Profile),
				_ => state,
			};
		}
	}

	public readonly Sync<colorX> BaseColor;

	public readonly SyncList<ColorDriver> ColorDrivers;

	[NonPersistent]
	public readonly Sync<bool> IsPressed;

	[NonPersistent]
	public readonly Sync<bool> IsHovering;

	/// <summary>
	/// A press ends without a click once the point moves this far along the axis, so the
	/// movement can scroll what is below instead.
	/// </summary>
	public readonly Sync<bool> PassThroughHorizontalMovement;

	public readonly Sync<bool> PassThroughVerticalMovement;

	public readonly Sync<float> PassThroughDistance;

	/// <summary>
	/// The press is raised on release, and only while the point is still on the element.
	/// </summary>
	public readonly Sync<bool> RequireLockInToPress;

	private float2 _pressPoint;

	private bool _passedThrough;

	public bool TouchExitLock => true;

	public bool TouchEnterLock => RequireLockInToPress.Value;

	public override bool InteractionTarget => true;

	protected override void OnAwake()
	{
		base.OnAwake();
		BaseColor.Value = colorX.White;
		PassThroughDistance.Value = 8f;
	}

	public override void PrepareCompute()
	{
	}

	protected override void FlagChanges(RectTransform rect)
	{
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		UpdateColors();
	}

	protected void UpdateColors()
	{
		bool enabled = Enabled && IsInteractable;
		foreach (ColorDriver colorDriver in ColorDrivers)
		{
			colorDriver.Update(BaseColor.Value, enabled, IsHovering.Value, IsPressed.Value);
		}
	}

	/// <summary>
	/// Whether the element takes presses now; a disabled element shows its disabled colours.
	/// </summary>
	protected virtual bool IsInteractable => true;

	public void SetColors(in colorX color)
	{
		foreach (ColorDriver colorDriver in ColorDrivers)
		{
			colorDriver.SetColors(in color);
		}
	}

	public void SetColors(colorX color)
	{
		SetColors(in color);
	}

	public void SetTintColorMode(ColorMode mode)
	{
		foreach (ColorDriver colorDriver in ColorDrivers)
		{
			colorDriver.TintColorMode.Value = mode;
		}
	}

	/// <summary>
	/// Keeps the look but adds the state colours onto the base colour: the normal colour becomes
	/// the base and the others the difference to it.
	/// </summary>
	public void ConvertTintToAdditive()
	{
		foreach (ColorDriver colorDriver in ColorDrivers)
		{
			colorX normal = colorDriver.NormalColor.Value;
			BaseColor.Value = normal;
			colorDriver.TintColorMode.Value = ColorMode.Additive;
			colorDriver.NormalColor.Value = colorX.Clear;
			colorDriver.HighlightColor.Value = Difference(colorDriver.HighlightColor.Value, normal);
			colorDriver.PressColor.Value = Difference(colorDriver.PressColor.Value, normal);
			colorDriver.DisabledColor.Value = Difference(colorDriver.DisabledColor.Value, normal);
		}
	}

	private static colorX Difference(in colorX color, in colorX normal)
	{
		colorX c = color.ToProfile(normal.Profile);
		return new colorX(c.r - normal.r, c.g - normal.g, c.b - normal.b, 0f, normal.Profile);
	}

	/// <summary>
	/// Adds a colour driver for the field, with the field's current colour as the normal one.
	/// </summary>
	public ColorDriver SetupBackgroundColor(IField<colorX> field)
	{
		colorX color = field.Value;
		ColorDriver colorDriver = ColorDrivers.Add();
		colorDriver.ColorDrive.Target = field;
		colorDriver.TintColorMode.Value = ColorMode.Explicit;
		colorDriver.SetColors(in color);
		UpdateColors();
		return colorDriver;
	}

	public bool ProcessEvent(Canvas.InteractionData eventData)
	{
		if (!Enabled || !IsInteractable)
		{
			return false;
		}
		ButtonEventData buttonEventData = GenerateEventData(eventData);
		if (eventData.hover == EventState.Begin || eventData.hover == EventState.Stay)
		{
			if (!IsHovering.Value)
			{
				IsHovering.Value = true;
				OnHoverEnter(buttonEventData);
			}
			else
			{
				OnHoverStay(buttonEventData);
			}
		}
		bool handled = true;
		switch (eventData.touch)
		{
		case EventState.Begin:
			_pressPoint = eventData.position;
			_passedThrough = false;
			IsPressed.Value = true;
			if (!RequireLockInToPress.Value)
			{
				OnPressed(buttonEventData);
			}
			break;
		case EventState.Stay:
			if (!IsPressed.Value)
			{
				break;
			}
			if (ShouldPassThrough(eventData.position))
			{
				// The press is dropped and the movement goes to the elements below.
				_passedThrough = true;
				IsPressed.Value = false;
				handled = false;
				break;
			}
			OnPressing(buttonEventData);
			break;
		case EventState.End:
			if (!IsPressed.Value)
			{
				handled = !_passedThrough;
				break;
			}
			IsPressed.Value = false;
			if (RequireLockInToPress.Value && eventData.hover != EventState.End)
			{
				OnPressed(buttonEventData);
			}
			OnReleased(buttonEventData);
			break;
		}
		if (eventData.hover == EventState.End && IsHovering.Value)
		{
			IsHovering.Value = false;
			OnHoverLeave(buttonEventData);
		}
		return handled;
	}

	private bool ShouldPassThrough(in float2 point)
	{
		float2 delta = (point - _pressPoint).Abs();
		if (PassThroughHorizontalMovement.Value && delta.x > PassThroughDistance.Value)
		{
			return true;
		}
		if (PassThroughVerticalMovement.Value && delta.y > PassThroughDistance.Value)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The point of the event globally, within the element's rect, and normalized to it.
	/// </summary>
	protected ButtonEventData GenerateEventData(Canvas.InteractionData eventData)
	{
		RectTransform rect = RectTransform ?? Slot.GetComponent<RectTransform>();
		Canvas canvas = rect?.Canvas;
		float3 point = new float3(eventData.position.x, eventData.position.y, 0f);
		float3 globalPoint = canvas != null ? canvas.ComputeRootSlot.LocalPointToGlobal(in point) : point;
		float2 localPoint = rect?.RootPointToLocal(eventData.position) ?? eventData.position;
		float2 normalized = rect?.LocalCommitedRect.GetNormalizedPoint(in localPoint) ?? float2.Zero;
		return new ButtonEventData(eventData.source, in globalPoint, in localPoint, in normalized);
	}

	protected abstract void OnPressed(ButtonEventData eventData);

	protected abstract void OnPressing(ButtonEventData eventData);

	protected abstract void OnReleased(ButtonEventData eventData);

	protected abstract void OnHoverEnter(ButtonEventData eventData);

	protected abstract void OnHoverStay(ButtonEventData eventData);

	protected abstract void OnHoverLeave(ButtonEventData eventData);
}
