/*
 * Settings for video streaming through NYoutubeDL options: which browser's cookies to use and the
 * preferred video resolution. ResetToDefault sets these to no browser and 1080p, and it runs on
 * every awake.
 */
using Elements.Core;
using NYoutubeDL;

#nullable enable
namespace FenrefenEngine;

[AutoRegisterSetting]
[SettingCategory("Networking")]
[Category("Hidden")]
public class VideoStreamingServicesSettings : SettingComponent<VideoStreamingServicesSettings>
{
    /// <summary>
    /// Each member's value equals its vertical pixel count, so casting a member to int gives, for
    /// example, 1080.
    /// </summary>
    public enum PreferredVideoResolution
    {
        Resolution360p = 360,
        Resolution480p = 480,
        Resolution720p = 720,
        Resolution1080p = 1080,
        Resolution1440p = 1440,
        Resolution2160p = 2160
    }

    [SettingProperty(null, null, null, false, 0L, null, null, false)]
    public readonly Sync<Options.CookiesBrowser> UseCookiesFromBrowser;

    [SettingProperty(null, null, null, false, 0L, null, null, false)]
    public readonly Sync<PreferredVideoResolution> PreferredResolution;

    public override void ResetToDefault()
    {
        base.ResetToDefault();
        UseCookiesFromBrowser.Value = Options.CookiesBrowser.None;
        PreferredResolution.Value = PreferredVideoResolution.Resolution1080p;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        ResetToDefault();
    }
}
