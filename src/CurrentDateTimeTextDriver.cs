/*
 * Writes the current date and time as text into a driven string field on every common update.
 * OnChanges recomputes the format and caches it in _pattern, taking OverrideFormat when it is
 * non-empty and otherwise the culture pattern chosen by Pattern. Locale setting changes store the
 * active culture in _culture and mark the component dirty, so the cached pattern follows the new
 * culture on the next change pass.
 */
using System;
using System.Globalization;
using Elements.Data;

namespace FenrefenEngine;

[Category("Utility")]
public class CurrentDateTimeTextDriver : Component
{
    private static string GetPattern(DateTimePattern pat, CultureInfo? culture)
    {
        if (culture == null)
            culture = CultureInfo.CurrentCulture;

        return pat switch
        {
            DateTimePattern.FullDateTime => culture.DateTimeFormat.FullDateTimePattern,
            DateTimePattern.LongDate => culture.DateTimeFormat.LongDatePattern,
            DateTimePattern.LongTime => culture.DateTimeFormat.LongTimePattern,
            DateTimePattern.ShortDate => culture.DateTimeFormat.ShortDatePattern,
            DateTimePattern.ShortTime => culture.DateTimeFormat.ShortTimePattern,
            _ => string.Empty
        };
    }

    private string _pattern = string.Empty;

    private CultureInfo? _culture;

    public readonly FieldDrive<string> Target;

    public readonly Sync<DateTimePattern> Pattern;

    public readonly Sync<bool> UseUTC;

    [OldName("Format")]
    public readonly Sync<string> OverrideFormat;

    protected override void OnAwake()
    {
        base.OnAwake();
        Pattern.Value = DateTimePattern.LongTime;
        // This listener is registered on awake and removed on dispose, not on destroy.
        Settings.RegisterValueChanges<LocaleSettings>(LocaleSettings_Changed);
    }

    protected override void OnChanges()
    {
        base.OnChanges();

        if (!string.IsNullOrEmpty(OverrideFormat.Value))
            _pattern = OverrideFormat.Value;
        else
            _pattern = GetPattern(Pattern.Value, _culture);
    }

    private void LocaleSettings_Changed(LocaleSettings setting)
    {
        _culture = setting.ActiveCulture;
        MarkChangeDirty();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        Settings.UnregisterValueChanges<LocaleSettings>(LocaleSettings_Changed);
    }

    protected override void OnCommonUpdate()
    {
        if (Target.IsLinkValid)
        {
            // UseUTC picks UTC or local time; _culture may still be null, and ToString then
            // formats with the current culture.
            DateTime now = (UseUTC.Value ? DateTime.UtcNow : DateTime.Now);
            Target.Target.Value = now.ToString(_pattern, _culture);
        }
    }
}
