/*
 * Holds the user's photo capture settings as synced, persisted values, and expands autosave path
 * templates into inventory paths. OnAwake fills in defaults, and OnChanges keeps the autosave flag
 * in step with whether a path is set. GeneratePhotoPath substitutes date, session, location and
 * version tokens, then normalises separators. OpenAutosavePath uses it to open the expanded
 * folder. OnLoading migrates the stereo separation stored by version 0 data.
 */
using System;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using FenrefenEngine.Undo;
using System.Globalization;
using System.Linq;

namespace FenrefenEngine;

[Category("Hidden")]
[SettingCategory("UserInterface")]
public class PhotoCaptureSettings : SettingComponent<PhotoCaptureSettings>
{
    /// <summary>
    /// Bumping this above 1 changes what GetTypeVersion reports to OnLoading, so the version 0
    /// migration there only runs for data saved before version 1.
    /// </summary>
    public override int Version => 1;
    [SettingProperty]
    public readonly Sync<bool> FingerGestureEnabled;
    [SettingProperty]
    public readonly Sync<int2> NormalCaptureResolution;
    [SettingProperty]
    public readonly Sync<int2> TimerCaptureResolution;
    [SettingProperty]
    [Range(1, 20, "0.00")]
    public readonly Sync<float> TimerSeconds;
    [SettingProperty]
    [Range(0.01f, 180, "0.00")]
    public readonly Sync<float> HandsNearFOV;
    [SettingProperty]
    [Range(0.01f, 180, "0.00")]
    public readonly Sync<float> HandsFarFOV;

    [SettingProperty]
    public readonly Sync<bool> CapturePrivateUI;
    [SettingProperty]
    public readonly Sync<bool> CaptureStereo;
    [SettingProperty]
    [Quantity(typeof(Distance), "mm", "0.00")]
    [Range(0.001f, 1, "0.00")]
    public readonly Sync<float> StereoSeparation;

    [SettingProperty]
    public readonly Sync<bool> AlwaysHideNameplates;
    [SettingProperty]
    public readonly Sync<bool> AlwaysHideGizmos;
    [SettingProperty]
    public readonly Sync<PhotoEncodeFormat> EncodeFormat;
    [SettingProperty]
    public readonly Sync<string> PhotoAutosavePath;
    /// <summary>
    /// Not persisted; OnChanges recomputes it from PhotoAutosavePath.
    /// </summary>
    [SettingProperty(null, null, null, true)]
    [NonPersistent]
    public readonly Sync<bool> AutosaveActive;
    [SettingProperty(changedMethodName: nameof(AutosaveActive))]
    [SyncMethod(typeof(Action),[])]
    public void OpenAutosavePath()
    {
        var focusedWorld = Engine.WorldManager.FocusedWorld;
        // Expands the template against the focused world, using the current UTC time and the
        // world's name as the location. The null app version falls back to the engine's version
        // string inside GeneratePhotoPath.
        String path = GeneratePhotoPath(PhotoAutosavePath, focusedWorld, DateTime.UtcNow, focusedWorld.Name,null);
        // GeneratePhotoPath always prefixes "Inventory\", and this strips every occurrence of it
        // so the dash receives an inventory-relative path.
        path = path.Replace("Inventory\\", "");
        World.GetRadiantDash()?.OpenInventoryAtPath(path);
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        ResetToDefault();
        
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // A null, empty or whitespace-only path turns autosave off; any other text turns it on.
        AutosaveActive.Value = !string.IsNullOrWhiteSpace(PhotoAutosavePath);
    }

    public override void ResetToDefault()
    {
        FingerGestureEnabled.Value = true;
        NormalCaptureResolution.Value = new int2(1920, 1080);
        TimerCaptureResolution.Value = new int2(2560, 1440);
        TimerSeconds.Value = 10;
        HandsNearFOV.Value = 20;
        HandsFarFOV.Value = 120;
        CaptureStereo.Value = false;
        StereoSeparation.Value = 0.016f;

        AlwaysHideNameplates.Value = false;
        AlwaysHideGizmos.Value = false;
        EncodeFormat.Value = PhotoEncodeFormat.WebP;
        PhotoAutosavePath.Value = null;
    }
    public static string GeneratePhotoPath(string path, World world, DateTime timeTaken, string locationName, string appVersion)
    {
        // Session tokens come from the world's local session begin time, while the other date
        // tokens come from timeTaken, so the two sets can differ.
        var sessionStart = world.Time.LocalSessionBeginTime;
        path = path.Replace("%day%", timeTaken.Day.ToString());
        path = path.Replace("%month%", timeTaken.Month.ToString());
        path = path.Replace("%year%", timeTaken.Year.ToString());
        path = path.Replace("%second%", timeTaken.Second.ToString());
        path = path.Replace("%minute%", timeTaken.Minute.ToString());
        path = path.Replace("%hour%", timeTaken.Hour.ToString());
        // These name tokens follow the current culture; the "_en" variants below use the invariant
        // culture, which gives English names.
        path = path.Replace("%day_name%", timeTaken.ToString("dddd"));
        path = path.Replace("%month_name%", timeTaken.ToString("MMMMM"));
        path = path.Replace("%day_name_en%", timeTaken.ToString("dddd", CultureInfo.InvariantCulture));
        path = path.Replace("%month_name_en%", timeTaken.ToString("MMMMM", CultureInfo.InvariantCulture));
        path = path.Replace("%session_day%", sessionStart.Day.ToString());
        path = path.Replace("%session_month%", sessionStart.Month.ToString());
        path = path.Replace("%session_year%", sessionStart.Year.ToString());
        path = path.Replace("%session_second%", sessionStart.Second.ToString());
        path = path.Replace("%session_minute%", sessionStart.Minute.ToString());
        path = path.Replace("%session_hour%", sessionStart.Hour.ToString());
        path = path.Replace("%session_day_name%", sessionStart.ToString("dddd"));
        path = path.Replace("%session_month_name%", sessionStart.ToString("MMMMM"));
        path = path.Replace("%session_day_name_en%", sessionStart.ToString("dddd", CultureInfo.InvariantCulture));
        path = path.Replace("%session_month_name_en%", sessionStart.ToString("MMMMM", CultureInfo.InvariantCulture));
        path = path.Replace("%location_name%", FilterName(locationName, "(unnamed location)"));
        path = path.Replace("%app_version%", FilterName(appVersion, world.Engine.VersionString));
        // For example, "/Photos//x" becomes "Inventory\/Photos//x". After slashes become
        // backslashes and runs are collapsed, it ends as "Inventory\Photos\x".
        path = "Inventory\\" + path;
        path = path.Replace("/", "\\");
        // One Replace pass leaves "\\" from a run of three backslashes, so it repeats until no
        // doubled separator remains.
        while (path.Contains("\\\\"))
        {
            path = path.Replace("\\\\", "\\");
        }

        return path;
    }
    private static string FilterName(string name, string defaultName)
    {
        // Null or blank names use the fallback. Otherwise the name is trimmed and both slash kinds
        // are removed, so a location name cannot add path levels.
        if (string.IsNullOrWhiteSpace(name))
        {
            return defaultName;
        }
        return name.Trim().Replace("/", "").Replace("\\", "");
    }
    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        if (control.GetTypeVersion<PhotoCaptureSettings>() == 0)
        {

            // Deferred until loading finishes, so the check sees the value that was loaded rather
            // than the default.
            control.OnLoaded(this, () =>
            {
                // Data from version 0 that holds about 0.065 is replaced with the current default,
                // 0.016. Other stored values are kept.
                if (StereoSeparation.Value.Approximately(0.065f))
                {
                    StereoSeparation.Value = 0.016f;
                }
            });
        }
    }
}
