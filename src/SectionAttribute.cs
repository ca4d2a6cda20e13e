/*
 * Holds a section label: either a locale key built from name, or name cast directly to
 * LocaleString.
 */
using Elements.Core;

namespace FenrefenEngine;

public class SectionAttribute : System.Attribute
{
    public LocaleString Label;

    public SectionAttribute(string name, bool isLocaleKey = false)
    {
        Label = (isLocaleKey ? LocaleHelper.AsLocaleKey(name) : ((LocaleString)name));
    }
}
