using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

#nullable enable
namespace FenrefenEngine.UIX;

public static class UIExtensions
{
	/// <summary>
	/// Returns a new or shared instance of unlit UI material with Opaque blend mode and depth write off.
	/// </summary>
	/// <param name="world">World to resolve the shared asset on.</param>
	/// <returns>The material provider</returns>
	public static IAssetProvider<Material> GetDefaultOpaqueUI_Unlit(this World world)
	{
		// The key names the shared instance, so every caller passing the same key gets one
		// material; the initializer applies only when it is first created.
		return world.GetSharedComponentOrCreate<UI_UnlitMaterial>("DefaultOpaqueUI_Unlit", (ui) =>
		{
			ui.BlendMode.Value = BlendMode.Opaque;
			ui.ZWrite.Value = ZWrite.Off;
			// Queue 3000 is set explicitly even though the blend mode is opaque.
			ui.RenderQueue.Value = 3000;
		});
	}

	/// <summary>
	/// Returns a new or shared instance of dualsided unlit UI material with Opaque blend mode and depth write off.
	/// </summary>
	/// <param name="world">World to resolve the shared asset on.</param>
	/// <returns>The material provider</returns>
	public static IAssetProvider<Material> GetDefaultOpaqueDualsidedUI_Unlit(this World world)
	{
		return world.GetSharedComponentOrCreate<UI_UnlitMaterial>("DefaultOpaqueDualsidedUI_Unlit", (ui) =>
		{
			ui.BlendMode.Value = BlendMode.Opaque;
			ui.Sidedness.Value = Sidedness.Double;
			ui.ZWrite.Value = ZWrite.Off;
			ui.RenderQueue.Value = 3000;
		});
	}

	/// <summary>
	/// Returns a new or shared instance of UI material with ZWrite enalbed. Almost never used, for special cases.
	/// </summary>
	/// <param name="world">World to resolve the shared asset on.</param>
	/// <returns>The material provider</returns>
	public static IAssetProvider<Material> GetDefaultUI_ZWrite(this World world)
	{
		// This key differs in style from the other keys; renaming it would stop existing callers
		// from sharing the same instance.
		return world.GetSharedComponentOrCreate<UI_UnlitMaterial>("GetDefaultUI_ZWrite", (ui) =>
		{
			ui.ZWrite.Value = ZWrite.On;
			ui.Sidedness.Value = Sidedness.Double;
			// A large depth offset pushes this material back relative to other geometry when
			// ZWrite is on.
			ui.OffsetFactor.Value = 10;
			ui.OffsetUnits.Value = 4000;
		}, 4);
	}

	/// <summary>
	/// Returns a new or shared instance of unlit UI material that displays textures as normal maps.
	/// </summary>
	/// <param name="world">World to resolve the shared asset on.</param>
	/// <returns>The material provider</returns>
	public static IAssetProvider<Material> GetDefaultNormalUI_Unlit(this World world)
	{
		return world.GetSharedComponentOrCreate<UI_UnlitMaterial>("DefaultNormalUI_Unlit", (ui) =>
		{
			ui.TextureMode.Value = UnlitTextureMode.NormalMap;
		});
	}

	/// <summary>
	/// Set given <paramref name="button"/> to be briefly disabled with countdown. <br/>
	/// Will count down respecting <see cref="LocaleStringDriver"/> that is applied on the <see cref="Button"/> label, if exists. <br/>
	/// Use as a safeguard against potentially double pressing this button.
	/// </summary>
	/// <param name="button"><see cref="Button"/> that was pressed.</param>
	/// <param name="timeout">Time to wait in seconds</param>
	public static void EnableTimeout(this Button button, int timeout = 5)
	{
		// Runs as a task on the button, so the countdown continues after this call returns.
		button.StartTask(async () => await button.EnableTimeout(button.EnabledField, button.Label?.Content, timeout).ConfigureAwait(false));
	}

	/// <summary>
	/// Disables the button and shows a once-per-second countdown, then restores the label and
	/// re-enables the button.
	/// </summary>
	private static async Task EnableTimeout(this Component component, IField<bool> enabled, IField<string>? label, int timeout)
	{
		enabled.Value = false;

		// If a LocaleStringDriver drives the label, the countdown is written to the driver's
		// Format rather than to the text it would otherwise overwrite.
		var localeStringDriver = label?.ActiveLink?.FindNearestParent<Component>() as LocaleStringDriver;
		if (localeStringDriver != null)
			label = localeStringDriver.Format;

		string? origLabel = label?.Value;
		string? baseLabel = origLabel;
		// With a locale driver, "{0}" keeps the localized text in the format string, so timeout 3
		// shows "{0} (3)", then "{0} (2)", then "{0} (1)".
		if (localeStringDriver != null)
			baseLabel = "{0}";

		// A timeout of zero or less skips the loop, so the button is re-enabled immediately.
		for (var i = timeout; i > 0; i--)
		{
			if (label != null)
				label.Value = baseLabel + " (" + i + ")";

			await component.DelaySeconds(1.0f);
		}

		// Restores the label exactly as it was before the countdown, including a null value.
		if (label != null)
			label.Value = origLabel;
		enabled.Value = true;
	}

	/// <summary>
	/// Intialize the given <paramref name="button"/> on the same slot to call local actions(like a delegate to the api) when the button is pressed. <br/>
	/// Adds a <see cref="ButtonRelay"/> to given <paramref name="button"/>'s slot along with parameters.
	/// </summary>
	/// <param name="action">Action to executeor when the button is pressed</param>
	/// <returns>The given button</returns>

	public static Button SetupLocalAction(this Button button, ButtonEventHandler action, float doublePressDelay = 0)
	{
		ButtonRelay relay = button.Slot.AttachComponent<ButtonRelay>();
		// Subscribes a local C# delegate to the relay, unlike SetupAction, which stores the target
		// as a world reference.
		relay.LocalPressed += action;
		relay.DoublePressDelay.Value = doublePressDelay;
		return button;
	}

	/// <summary>
	/// Initializes the given <paramref name="button"/> to be used with world references. Please see <see cref="ButtonRelay"/>'s <see cref="ButtonRelay.ButtonPressed"/> for more info.
	/// </summary>
	/// <param name="action">Action to execute when the button is pressed</param>
	public static Button SetupAction(this Button button, ButtonEventHandler action, float doublePressDelay = 0)
	{
		ButtonRelay relay = button.Slot.AttachComponent<ButtonRelay>();
		// Stored as a reference target rather than as an event subscription.
		relay.ButtonPressed.Target = action;
		relay.DoublePressDelay.Value = doublePressDelay;
		return button;
	}

	/// <summary>
	/// Initializes the given <paramref name="button"/> to be used with callbacks with a parameter, such as ones that could be persisted. <br/>
	/// <inheritdoc cref="SetupAction(Button, ButtonEventHandler, float)"/>
	/// </summary>
	/// <param name="callback">Action to execute when the button is pressed</param>
	/// <param name="argument">Argument to pass when the button is pressed</param>
	public static ButtonRelay<T> SetupAction<T>(this Button button, ButtonEventHandler<T> callback, T argument, float doublePressDelay = 0)
	{
		ButtonRelay<T> relay = button.Slot.AttachComponent<ButtonRelay<T>>();
		relay.Argument.Value = argument;
		relay.ButtonPressed.Target = callback;
		relay.DoublePressDelay.Value = doublePressDelay;
		return relay;
	}

	/// <summary>
	/// <inheritdoc cref="SetupAction{T}(Button, ButtonEventHandler{T}, T, float)"/> <br/> Same as is, just uses a component ref.
	/// </summary>
	/// <param name="callback"><inheritdoc cref="SetupAction{T}(Button, ButtonEventHandler{T}, T, float)"/></param>
	/// <param name="argument">Argument to pass when the button is pressed</param>
	public static ButtonRefRelay<T> SetupRefAction<T>(this Button button, ButtonEventHandler<T> callback, T argument, float doublePressDelay = 0) where T : class, IWorldElement
	{
		ButtonRefRelay<T> relay = button.Slot.AttachComponent<ButtonRefRelay<T>>();
		relay.Argument.Target = argument;
		relay.ButtonPressed.Target = callback;
		relay.DoublePressDelay.Value = doublePressDelay;
		return relay;
	}

	/// <summary>
	/// <inheritdoc cref="SetupAction{T}(Button, ButtonEventHandler{T}, T, float)"/><br/> Initialize button where the button's callback is a delegate.
	/// </summary>
	/// <param name="callback"><inheritdoc cref="SetupAction{T}(Button, ButtonEventHandler{T}, T, float)"/></param>
	/// <param name="argument">Argument to pass when the button is pressed, where the given type is a delegate.</param>
	public static ButtonDelegateRelay<T> SetupDelegateAction<T>(this Button button, ButtonEventHandler<T> callback, T argument, float doublePressDelay = 0) where T : Delegate
	{
		ButtonDelegateRelay<T> relay = button.Slot.AttachComponent<ButtonDelegateRelay<T>>();
		relay.Argument.Target = argument;
		relay.ButtonPressed.Target = callback;
		relay.DoublePressDelay.Value = doublePressDelay;
		return relay;
	}

	/// <summary>
	/// <inheritdoc cref="SetupAction{T}(Button, ButtonEventHandler{T}, T, float)"/><br/> Initialize the button to fire on release.
	/// </summary>
	/// <param name="callback"><inheritdoc cref="SetupAction{T}(Button, ButtonEventHandler{T}, T, float)"/></param>
	/// <param name="argument">Argument to pass when the button is released.</param>
	/// <param name="releaseInterval">How long to hold before firing the button release</param>
	public static ButtonRelay<T> SetupPressOnRelease<T>(this Button button, ButtonEventHandler<T> callback, T argument, float releaseInterval = 0.25f)
	{
		ButtonRelay<T> relay = button.Slot.AttachComponent<ButtonRelay<T>>();
		relay.Argument.Value = argument;
		relay.ButtonPressed.Target = callback;
		relay.ReleasePressInterval.Value = releaseInterval;
		return relay;
	}

	/// <summary>
	/// <inheritdoc cref="SetupRefAction{T}(Button, ButtonEventHandler{T}, T, float)"/><br/> Initialize the button to fire on release.
	/// </summary>
	/// <param name="callback"><inheritdoc cref="SetupAction{T}(Button, ButtonEventHandler{T}, T, float)"/></param>
	/// <param name="argument">Argument to pass when the button is released.</param>
	/// <param name="releaseInterval">How long to hold before firing the button release</param>
	public static ButtonRefRelay<T> SetupRefPressOnRelease<T>(this Button button, ButtonEventHandler<T> callback, T argument, float releaseInterval = 0.25f) where T : class, IWorldElement
	{
		ButtonRefRelay<T> relay = button.Slot.AttachComponent<ButtonRefRelay<T>>();
		relay.Argument.Target = argument;
		relay.ButtonPressed.Target = callback;
		relay.ReleasePressInterval.Value = releaseInterval;
		return relay;
	}

	/// <summary>
	/// <inheritdoc cref="SetupDelegateAction{T}(Button, ButtonEventHandler{T}, T, float)"/><br/> Initialize the button to fire on release
	/// </summary>
	/// <param name="callback">Callback to execute when the button is released</param>
	/// <param name="argument">Argument to pass when the button is released, where the given type is a delegate.</param>
	/// <param name="releaseInterval">How long to hold before firing the button release</param>
	public static ButtonDelegateRelay<T> SetupDelegatePressOnRelease<T>(this Button button, ButtonEventHandler<T> callback, T argument, float releaseInterval = 0.25f) where T : Delegate
	{
		ButtonDelegateRelay<T> relay = button.Slot.AttachComponent<ButtonDelegateRelay<T>>();
		relay.Argument.Target = argument;
		relay.ButtonPressed.Target = callback;
		relay.ReleasePressInterval.Value = releaseInterval;
		return relay;
	}

	public static ValueOptionDescriptionDriver<T> EnsureOptionDescriptionDriver<T>(this Button button, IField<T> target, bool setupLabel = true, bool setupSprite = false, colorX? overrideTintBase = null, bool setupColor = true)
	{
		// Reuses an existing driver on the slot; only the Value target is rebound when the driver
		// is not new.
		var driver = button.Slot.GetComponentOrAttach<ValueOptionDescriptionDriver<T>>(out bool isNew);
		driver.Value.Target = target;

		// Label, colour and sprite wiring happen only on first creation, so calling again cannot
		// add duplicate links.
		if (isNew)
		{
			if (setupLabel && button.Label is not null)
			{
				// Targets the locale driver's Format when one exists, so option labels are fed
				// through localization.
				if (button.Label.Content.ActiveLink?.FindNearestParent<Component>() is LocaleStringDriver localeStringDriver)
					driver.Label.Target = localeStringDriver.Format;
				else
					driver.Label.Target = button.Label?.Content;
			}

			if (setupColor)
				driver.Color.Target = button.BaseColor;

			if (button.Icon != null)
			{
				// The tint base captures the icon's current tint before the driver takes it over
				// through InsertLink.
				driver.SpriteTintBase.Value = overrideTintBase ?? button.Icon.Tint;
				driver.SpriteTint.InsertLink(button.Icon.Tint, driver.SpriteTintBase);
				if (setupSprite)
				{
					// The sprite URL is driven only when the texture sits on the icon's own slot;
					// otherwise the whole sprite reference is driven instead.
					if ((button.Icon.Sprite.Target as SpriteProvider)?.Texture.Target is StaticTexture2D texture && texture.Slot == button.Icon.Slot)
						driver.SpriteURL.Target = texture.URL;
					else
						driver.Sprite.Target = button.Icon.Sprite;
				}
			}
		}

		return driver;
	}

	public static void SetupToggleIndicator(this Button button, IField<bool> target, OptionDescription<bool>? onTrue, OptionDescription<bool>? onFalse)
	{
		// Label and sprite driving are enabled only if at least one description actually supplies
		// them.
		var driver = button.EnsureOptionDescriptionDriver(target, setupLabel: onTrue?.label.content != null || onFalse?.label.content != null, setupSprite: onTrue?.spriteUrl != null || onFalse?.spriteUrl != null);
		if (onFalse is not null)
			driver.DefaultOption.SetupFrom(onFalse.Value);

		var op = driver.Options.Add();
		// onTrue is dereferenced without a null check, so it must not be null when this method is
		// called.
		op.SetupFrom(onTrue.Value);
		op.ReferenceValue.Value = true;
	}

	public static ButtonToggle SetupToggle(this Button button, IField<bool> target, OptionDescription<bool>? onTrue, OptionDescription<bool>? onFalse)
	{
		ButtonToggle toggle = button.Slot.AttachComponent<ButtonToggle>();
		toggle.TargetValue.Target = target;

		// Without an onTrue description the toggle works but shows no visual indicator.
		if (onTrue is not null)
			button.SetupToggleIndicator(target, onTrue, onFalse);

		return toggle;
	}

	public static ButtonValueCycle<T> SetupValueCycle<T>(this Button button, IField<T> target, params OptionDescription<T>[] options)
	{
		return button.SetupValueCycle(target, options.ToList());
	}

	public static ButtonValueCycle<T> SetupValueCycle<T>(this Button button, IField<T> target, List<OptionDescription<T>>? options)
	{
		// The cycle is set up even when options is null; only the visual driver is skipped in that
		// case.
		ButtonValueCycle<T>? valueCycle = button.Slot.AttachComponent<ButtonValueCycle<T>>();
		valueCycle.TargetValue.Target = target;
		valueCycle.Setup(options);

		if (options is not null)
		{
			bool hasSprite = options.Any(o => o.spriteUrl != null);
			var driver = button.EnsureOptionDescriptionDriver(target, setupLabel: true, setupSprite: hasSprite);
			driver.Setup(options);
		}

		return valueCycle;
	}

	/// <summary>
	/// Sets up a button used for cycling values through an enum.
	/// </summary>
	/// <typeparam name="E">The type of the enum being shifted one button at a time</typeparam>
	/// <param name="button">The button to setup</param>
	/// <param name="target">The values being affected by the button</param>
	/// <param name="options">The options for each value in the enumeration. Must contain as many options as the enumeration has elements.</param>
	/// <param name="setupColor">Sets up the button's base color according to the value being set. Color.Black is used if the value is disabled.</param>
	/// <returns>The ButtonEnumShift that was set</returns>
	public static ButtonEnumShift<E> SetupEnumShift<E>(this Button button, IField<E> target, List<OptionDescription<E>>? options, bool setupColor = true) where E : Enum
	{
		var enumShift = button.Slot.AttachComponent<ButtonEnumShift<E>>();
		enumShift.TargetValue.Target = target;

		if (options is not null)
		{
			var driver = button.EnsureOptionDescriptionDriver(target, setupLabel: true, setupSprite: false, setupColor: setupColor);
			driver.Setup(options);
		}

		return enumShift;
	}

	public static ButtonValueSet<T> SetupValueSetWithAdditiveTint<T>(this Button button, IField<T> target, T value, OptionDescription<T>? enabled, OptionDescription<T>? disabled, IField<T>? overrideVisualTarget = null, IField<bool>? forceDeselectSource = null)
	{
		button.ConvertTintToAdditive();
		return button.SetupValueSet(target, value, enabled, disabled, overrideVisualTarget, forceDeselectSource);
	}

	public static ButtonValueSet<T> SetupValueSet<T>(this Button button, IField<T> target, T value, OptionDescription<T>? enabled, OptionDescription<T>? disabled, IField<T>? overrideVisualTarget = null, IField<bool>? forceDeselectSource = null)
	{
		ButtonValueSet<T>? valueSet = button.Slot.AttachComponent<ButtonValueSet<T>>();
		valueSet.TargetValue.Target = target;
		valueSet.SetValue.Value = value;

		if (enabled is not null)
		{
			// overrideVisualTarget lets the button display a different field from the one it
			// writes to.
			var driver = button.EnsureOptionDescriptionDriver(overrideVisualTarget ?? target, setupLabel: enabled?.label.content != null || disabled?.label.content != null, setupSprite: false);

			if (forceDeselectSource is not null)
				driver.ForceDeselected.DriveFrom(forceDeselectSource);

			var op = driver.Options.Add();
			op.SetupFrom(enabled.Value);
			// The enabled description is shown only while the field equals this button's value;
			// any other value falls back to the default option.
			op.ReferenceValue.Value = value;

			if (disabled is not null)
				driver.DefaultOption.SetupFrom(disabled.Value);
		}

		return valueSet;
	}

	public static void GenerateButtonOptions<T>(this IField<T> field, UIBuilder ui, List<T>? options, OptionDescription<T>? enabled, OptionDescription<T>? disabled, Action<T, Button>? buttonPreProcess = null, Func<T?, LocaleString>? labelFormatter = null, List<LocaleString>? overrideLabels = null)
	{
		// options must not be null, since its Count is read here and again in the loop without a
		// check.
		if (overrideLabels != null && options.Count != overrideLabels.Count)
			throw new ArgumentException("Number of labels must match number of options");

		// The default label is the option's ToString, which yields null when the option is null.
		labelFormatter ??= (v) => v?.ToString();

		for (int i = 0; i < options.Count; i++)
		{
			var option = options[i];
			LocaleString label = overrideLabels == null ? labelFormatter(option) : overrideLabels[i];
			Button b = ui.Button(label);
			buttonPreProcess?.Invoke(option, b);
			b.SetupValueSet(field, option, enabled, disabled);
		}
	}

	public static LayoutHorizontalAlignment GetHorizontalLayout(this Alignment align)
	{
		switch (align)
		{
			case Alignment.TopLeft:
			case Alignment.MiddleLeft:
			case Alignment.BottomLeft:
				return LayoutHorizontalAlignment.Left;
			case Alignment.TopCenter:
			case Alignment.MiddleCenter:
			case Alignment.BottomCenter:
				return LayoutHorizontalAlignment.Center;
			case Alignment.TopRight:
			case Alignment.MiddleRight:
			case Alignment.BottomRight:
				return LayoutHorizontalAlignment.Right;
		}
		// Reached only for values that are not named Alignment members, such as casted integers.
		throw new Exception("Invalid Alignment: " + align.ToString());
	}

	public static LayoutVerticalAlignment GetVerticalLayout(this Alignment align)
	{
		switch (align)
		{
			case Alignment.BottomLeft:
			case Alignment.BottomCenter:
			case Alignment.BottomRight:
				return LayoutVerticalAlignment.Bottom;
			case Alignment.MiddleLeft:
			case Alignment.MiddleCenter:
			case Alignment.MiddleRight:
				return LayoutVerticalAlignment.Middle;
			case Alignment.TopLeft:
			case Alignment.TopCenter:
			case Alignment.TopRight:
				return LayoutVerticalAlignment.Top;
		}
		throw new Exception("Invalid Alignment: " + align.ToString());
	}
}
