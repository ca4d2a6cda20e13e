/*
 * Helpers that bind a ContextMenuItem's button to a target field through the UIExtensions value
 * set, toggle and cycle helpers. When option descriptions are supplied, a
 * ValueOptionDescriptionDriver is attached to the item's slot so that its label, color and sprite
 * URL can follow the current option.
 */
using System.Collections.Generic;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public static class RadialMenuItemExtensions
{
    public static ButtonValueSet<T> SetupValueSet<T>(this ContextMenuItem item, IField<T> target, T value, colorX enabled, colorX disabled)
    {
        // The colors become two descriptions that share the item's current label text and sprite
        // URL. For example, with T=int and value 5, the enabled description holds 5 with the
        // enabled color, and the disabled one holds 0, default(int), with the disabled color.
        return item.SetupValueSet(target, value,
            new OptionDescription<T>(value, item.LabelText, enabled, item.SpriteURL),
            new OptionDescription<T>(default(T), item.LabelText, disabled, item.SpriteURL));
    }

    public static ButtonValueSet<T> SetupValueSet<T>(this ContextMenuItem item, IField<T> target, T value, OptionDescription<T>? enabled, OptionDescription<T>? disabled)
    {
        // Only the enabled description decides whether a driver is attached. Passing false leaves
        // the item's label undriven here, while color and sprite are driven.
        if (enabled.HasValue)
        {
            item.AttachOptionDescriptionDriver<T>(false);
        }

        return UIExtensions.SetupValueSet(item.Button, target, value, enabled, disabled);
    }

    public static void SetupToggle(this ContextMenuItem item, IField<bool> target, OptionDescription<bool>? onTrue, OptionDescription<bool>? onFalse)
    {
        if (onTrue.HasValue)
        {
            item.AttachOptionDescriptionDriver<bool>();
        }

        UIExtensions.SetupToggle(item.Button, target, onTrue, onFalse);
    }

    public static void SetupValueCycle<T>(this ContextMenuItem item, IField<T> target, List<OptionDescription<T>> options = null)
    {
        if (options != null)
        {
            item.AttachOptionDescriptionDriver<T>();
        }

        UIExtensions.SetupValueCycle(item.Button, target, options);
    }

    /// <summary>
    /// Each call attaches a new driver component. The three flags pick which item fields it drives,
    /// and a field whose flag is false is left alone.
    /// </summary>
    public static ValueOptionDescriptionDriver<T> AttachOptionDescriptionDriver<T>(this ContextMenuItem item, bool setupLabel = true, bool setupColor = true, bool setupSprite = true)
    {
        var driver = item.Slot.AttachComponent<ValueOptionDescriptionDriver<T>>();

        if (setupLabel)
        {
            driver.Label.Target = item.Label.Target;
        }

        if (setupColor)
        {
            driver.Color.Target = item.Color;
        }

        if (setupSprite)
        {
            driver.SpriteURL.Target = item.SpriteURLField;
        }

        return driver;
    }
}
