/*
 * Supplies a built-in locale asset whose variant code comes from the override field or, failing
 * that, from the application's active locale setting. The settings subscription is added on awake
 * and removed on dispose; each change is applied through RunSynchronously and marks the provider
 * dirty only when the code actually differs.
 */
using System;
using System.Threading.Tasks;
using Elements.Assets;

#nullable disable

namespace FenrefenEngine
{
  [Category(new string[] { "Assets" })]
  public class StaticLocaleProvider : StaticAssetProvider<LocaleResource, DummyMetadata, LocaleVariantDescriptor>
  {
    public readonly Sync<string> OverrideLocale;
    // Last active locale code received from settings; stays null until the first notification, so
    // the descriptor falls back to "en".
    private string _appLocale;

    public override EngineAssetClass AssetClass => EngineAssetClass.Other;

    protected override void OnAttach()
    {
      base.OnAttach();
      URL.Value = new Uri($"builtin-locale://core");
      return;
    }

    protected override void OnAwake()
    {
      base.OnAwake();
      Settings.RegisterValueChanges<LocaleSettings>(OnLocaleChanged);
      return;
    }

    protected override void OnDispose()
    {
      base.OnDispose();
      Settings.UnregisterValueChanges<LocaleSettings>(OnLocaleChanged);
      return;
    }

    private void OnLocaleChanged(LocaleSettings settings)
    {
      RunSynchronously(() =>
        {
          // Comparing first avoids marking dirty when the same code is reported again.
          if (_appLocale != settings.ActiveLocaleCode)
          {
            _appLocale = settings.ActiveLocaleCode;
            MarkChangeDirty();
          }
          return;
        }, false);
      return;
    }

    protected override Uri ProcessURL(Uri assetURL)
    {
      return assetURL;
    }

    protected override async ValueTask<LocaleVariantDescriptor> UpdateVariantDescriptor(
      DummyMetadata metadata,
      LocaleVariantDescriptor descriptor)
    {
      string lang = OverrideLocale.Value;
      if (string.IsNullOrWhiteSpace(lang))
        lang = _appLocale ?? "en";
      // Lowercasing makes the comparison case-insensitive, so an override of "De" yields "de" and
      // matches an existing "de" descriptor.
      lang = lang.ToLower();
      if (descriptor == null || descriptor.LocaleCode != lang)
        return new LocaleVariantDescriptor(lang);
      // A matching code produces no new descriptor.
      return null;
    }
  }
}
