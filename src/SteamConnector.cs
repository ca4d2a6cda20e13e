/*
 * Links the engine to the Steam client. It starts the Steamworks API, publishes rich presence,
 * adds screenshots to the Steam library, registers a Steam network manager and voice input, and
 * handles friends' join requests. The API start is static: it is tried at most once per process,
 * and its result and SteamId are shared by every instance. Initialize then starts a dedicated
 * thread that runs Steam callbacks and the network manager every 5 ms until Dispose cancels the
 * token, after which that thread shuts the API down. Screenshots go through a one-at-a-time queue
 * that converts them off the main thread before handing them to Steam. Settings changes set the
 * rich presence level, screenshot saving and remote-play voice override that the other methods
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Renderite.Shared;
using System.Threading;
using Steamworks;
using Elements.Core;
using System.Linq;
using Elements.Assets;
using File = System.IO.File;

#nullable disable

namespace FenrefenEngine
{
    public class SteamConnector : IPlatformConnector, IDisposable
    {
        /// <summary>
        /// A snapshot taken when a screenshot is posted, so the queue never reads the World later.
        /// steamIds holds the SteamID metadata of the world's users at that moment.
        /// </summary>
        private struct ScreenshotData
        {
            public string worldName;
            public string file;
            public ScreenshotType type;
            public List<ulong> steamIds;
        }

        public const string VOICE_DEVICE_NAME = "Steam Voice";
        /// <summary>
        /// Update compares this against audio input DeviceIDs to find the Steam voice input.
        /// </summary>
        public const string VOICE_DEVICE_ID = "SteamVoice";

        private ActionBlock<ScreenshotData> screenshotProcessor;
        /// <summary>
        /// Ends the ThreadWorker loop. It is created in Initialize, and Dispose only cancels it
        /// once the API is up.
        /// </summary>
        private CancellationTokenSource cancellationToken;

        public PlatformInterface Interface { get; private set; }
        public Engine Engine => Interface?.Engine;
        public int Priority => 0;

        public string PlatformName => "Steam";
        public string Username => Initialized ? SteamFriends.GetPersonaName() : null;
        public string PlatformUserId => Initialized ? SteamId.ToString() : null;
        public bool IsPlatformNameUnique => false;
        // All methods -must- check for Initialized unless you are 100% sure it must initialize, or want null errors anyway. (to avoid native crashes)
        public static bool Initialized { get; private set; }
        /// <summary>
        /// Set before the attempt, so a failed start is never retried by later Initialize calls,
        /// and Initialized stays false.
        /// </summary>
        public static bool InitializationAttempted { get; private set; }
        public RichPresenceLevel RichPresencePreference { get; private set; } = RichPresenceLevel.Full;
        public bool IsRichPresenceEnabled => RichPresencePreference > RichPresenceLevel.None;
        public bool SaveScreenshots { get; private set; } = true;
        public bool ForceSteamVoiceOnRemotePlay { get; private set; }

        private Callback<GameRichPresenceJoinRequested_t> _gameRichPresenceJoinRequested;
        public static ulong SteamId { get; private set; }

        private SteamNetworkManager networkManager;

        public void Dispose()
        {
            if (!Initialized) return;
            cancellationToken.Cancel();
        }

        /// <summary>
        /// Installed as the callback dispatcher's exception handler. It logs only while the API is
        /// up.
        /// </summary>
        public static void SteamAPIExceptionHandler(Exception e)
        {
            if (!Initialized) return;
            UniLog.Error("Steam API Exception: " + e);
        }

        /// <summary>
        /// Any exception during startup counts as failure. SteamId is read only after a successful
        /// start.
        /// </summary>
        public static void InitializeSteamAPI()
        {
            InitializationAttempted = true;

            CallbackDispatcher.ExceptionHandler = SteamAPIExceptionHandler;

            try
            {
                Initialized = InitializeSteamAPIInner();
            }
            catch (Exception e)
            {
                UniLog.Error("Exception initializing Steamworks.NET!\n" + e, true);
                Initialized = false;
            }

            if (!Initialized) return;

            SteamId = SteamUser.GetSteamID().m_SteamID;
        }

        /// <summary>
        /// The binary and version checks run before InitEx and fail fast. Only OK returns true. A
        /// missing client and a version mismatch are logged as information, and other results are
        /// logged as errors.
        /// </summary>
        private static bool InitializeSteamAPIInner()
        {
            if (!Packsize.Test())
            {
                UniLog.Error("[Steamworks.NET] Packsize Test returned false, the wrong version of Steamworks.NET is being run in this platform.", false);
                return false;
            }

            if (!DllCheck.Test())
            {
                UniLog.Error("[Steamworks.NET] DllCheck Test returned false, One or more of the Steamworks binaries seems to be the wrong version.", false);
                return false;
            }

            var result = SteamAPI.InitEx(out var errorMessage);
            switch (result)
            {
                case ESteamAPIInitResult.k_ESteamAPIInitResult_OK:
                    UniLog.Log("Steam API Initialized successfully.");
                    return true;
                case ESteamAPIInitResult.k_ESteamAPIInitResult_NoSteamClient:
                    UniLog.Log("Skipping Steam API setup because Steam is not installed or running.");
                    return false;
                case ESteamAPIInitResult.k_ESteamAPIInitResult_VersionMismatch:
                    UniLog.Log("Skipping Steam API setup because Steam is not up to date.");
                    return false;
                default:
                    UniLog.Error("Steam API failed to initialize, Steam API Error Message:" + errorMessage);
                    return false;
            }
        }

        /// <summary>
        /// Remote play counts as active as soon as any session index gives a nonzero session ID.
        /// The result is false when the API is down or there are no sessions.
        /// </summary>
        public static bool IsRemotePlayActive()
        {
            if (!Initialized) return false;
            var sessionCount = SteamRemotePlay.GetSessionCount();

            for (var i = 0; i < sessionCount; i++)
            {
                if (SteamRemotePlay.GetSessionID(i).m_RemotePlaySessionID != 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// If the API did not start, this returns false without touching any state, and
        /// PlatformInterface drops the connector. The join callback is registered before the pump
        /// thread starts calling RunCallbacks.
        /// </summary>
        public async Task<bool> Initialize(PlatformInterface platformInterface)
        {
            if (!InitializationAttempted)
            {
                InitializeSteamAPI();
            }

            if (!Initialized) return false;

            Interface = platformInterface;

            _gameRichPresenceJoinRequested = Callback<GameRichPresenceJoinRequested_t>.Create(GameRichPresenceJoinRequested);

            cancellationToken = new CancellationTokenSource();

            networkManager = new SteamNetworkManager();
            networkManager.Initialize(platformInterface.Engine);
            platformInterface.Engine.NetworkManager.RegisterNetworkManager(networkManager);

            // A dedicated thread rather than a task, running ThreadWorker until the token is
            // cancelled.
            new Thread(ThreadWorker) { Priority = ThreadPriority.Highest }.Start();

            var driver = new SteamVoiceAudioInputDriver();
            driver.Initialize(this);

            // One worker with ordering on means screenshots are handled one at a time, in the
            // order they were posted.
            screenshotProcessor = new ActionBlock<ScreenshotData>(ProcessScreenshot, new ExecutionDataflowBlockOptions
            {
                MaxDegreeOfParallelism = 1,
                EnsureOrdered = true,
            });

            UniLog.Log("SteamAPI initialized");

            Settings.RegisterValueChanges<SteamIntegrationSettings>(OnSteamSettingsChanged);

            return true;
        }

        private void OnSteamSettingsChanged(SteamIntegrationSettings setting)
        {
            // Dropping to None clears what Steam already shows, since SetCurrentStatus
            // then stops updating it.
            if (setting.RichPresence.Value < RichPresenceLevel.Basic)
            {
                ClearCurrentStatus();
            }

            RichPresencePreference = setting.RichPresence.Value;
            SaveScreenshots = setting.SaveScreenshots;
            ForceSteamVoiceOnRemotePlay = setting.ForceSteamVoiceOnRemotePlay;

            // Resetting to default makes the next Update's elapsed-time test exceed 5 seconds, so
            // the voice override is checked again right away.
            _lastRemotePlayCheck = default;
        }

        private void ThreadWorker()
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                if (Initialized)
                {
                    SteamAPI.RunCallbacks();
                    networkManager.Update();
                }
                Thread.Sleep(5);
            }

            // Shutdown happens on the pump thread after its last RunCallbacks. The network manager
            // is disposed first, then the API, then the join callback.
            if (Initialized)
            {
                networkManager.Dispose();
                SteamAPI.Shutdown();
                _gameRichPresenceJoinRequested?.Dispose();
            }
        }

        /// <summary>
        /// Stores the local SteamId under "SteamID" in the user's metadata. NotifyOfScreenshot
        /// reads that key from every user in a world to tag them.
        /// </summary>
        public void NotifyOfLocalUser(User user)
        {
            if (!Initialized) return;
            var steamId = user.Metadata.Add("SteamID");
            steamId.SetValue(SteamId);
        }

        public void NotifyOfFile(string file, string name)
        {
        }

        /// <summary>
        /// Users without a "SteamID" entry, or whose value is not a ulong, are not tagged. Post
        /// only queues the work and returns.
        /// </summary>
        public void NotifyOfScreenshot(World world, string file, ScreenshotType type, DateTime time)
        {
            if (!Initialized) return;
            if (!SaveScreenshots) return;

            var screenshotData = new ScreenshotData();
            screenshotData.worldName = world.Name;
            screenshotData.file = file;
            screenshotData.type = type;
            screenshotData.steamIds = new List<ulong>();
            foreach (var user in world.AllUsers)
            {
                if (user.Metadata.TryGetElement("SteamID", out SyncVar element) && element.TryGetValue(out ulong steamId))
                {
                    screenshotData.steamIds.Add(steamId);
                }
            }

            screenshotProcessor.Post(screenshotData);
        }

        public void SetCurrentStatus(World world, bool isPrivate, int totalWorldCount)
        {
            if (!Initialized) return;
            if (!IsRichPresenceEnabled) return;

            // Below Full, every world is reported as private, regardless of the
            // world's own setting.
            var hideWorldDetails = isPrivate || RichPresencePreference < RichPresenceLevel.Full;
            // Hidden worlds use "<private>" placeholders and a user count of 0.
            var worldNameForSteam = hideWorldDetails ? "<private>" : world.RawName;
            var worldUserCount = hideWorldDetails ? 0 : world.UserCount;
            var worldSessionId = hideWorldDetails ? "<private>" : world.SessionId;

            var linkForSteam = hideWorldDetails ? "<private>" : world.Engine.Cloud.Platform.SessionScheme + ":///" + world.SessionId;

            if (!hideWorldDetails)
            {
                SteamFriends.SetRichPresence("current_world_name", worldNameForSteam ?? "Unamed World");
                // Reports one less than the world's user count. A world with 4 users shows "3"
                // here and "4" as steam_player_group_size.
                SteamFriends.SetRichPresence("current_world_users", (worldUserCount - 1).ToString());
                SteamFriends.SetRichPresence("steam_player_group", worldSessionId);
                SteamFriends.SetRichPresence("steam_player_group_size", worldUserCount.ToString());
            }

            SteamFriends.SetRichPresence("total_worlds", totalWorldCount.ToString());

            // A null connect value removes the join option. Otherwise "-Join <link>" is published,
            // which GameRichPresenceJoinRequested parses back.
            if (hideWorldDetails || string.IsNullOrEmpty(linkForSteam))
            {
                SteamFriends.SetRichPresence("connect", null);
            }
            else
            {
                SteamFriends.SetRichPresence("connect", "-Join " + linkForSteam);
            }

            if (hideWorldDetails)
            {
                // Values starting with "#" are Steam rich presence localization tokens, not
                // literal text.
                SteamFriends.SetRichPresence("status", "#StatusInPrivateWorld");
                SteamFriends.SetRichPresence("steam_display", "#StatusInPrivateWorld");
            }
            else
            {
                SteamFriends.SetRichPresence("status", "#StatusInWorld");
                SteamFriends.SetRichPresence("steam_display", "#StatusInWorld");
            }
        }

        public void ClearCurrentStatus()
        {
            if (!Initialized) return;
            SteamFriends.ClearRichPresence();
        }

        /// <summary>
        /// The time of the last remote-play check. Default makes the first Update check
        /// immediately.
        /// </summary>
        private DateTime _lastRemotePlayCheck = default;

        /// <summary>
        /// Checks at most every 5 seconds. With forcing on and remote play active, it points the
        /// input override at the Steam voice input unless that is already the default; FindIndex
        /// gives -1 if that input is absent. Otherwise, if the default input is Steam voice, the
        /// override is cleared.
        /// </summary>
        public void Update()
        {
            if (!Initialized) return;
            if ((DateTime.UtcNow - _lastRemotePlayCheck).TotalSeconds > 5)
            {
                _lastRemotePlayCheck = DateTime.UtcNow;
                if (ForceSteamVoiceOnRemotePlay && IsRemotePlayActive())
                {
                    if (Engine.AudioSystem.DefaultAudioInput?.DeviceID != VOICE_DEVICE_ID)
                    {
                        Engine.AudioSystem.OverrideAudioInputIndex = Engine.AudioSystem.AudioInputs.FindIndex(i => i.DeviceID == VOICE_DEVICE_ID);
                        return;
                    }
                }
                else if (Engine.AudioSystem.DefaultAudioInput?.DeviceID == VOICE_DEVICE_ID)
                {
                    Engine.AudioSystem.OverrideAudioInputIndex = null;
                }
            }
        }

        /// <summary>
        /// Image work runs in the background: the image is loaded, capped in size, and re-saved as
        /// a quality-85 JPEG in a temporary file. From then on data.file names that copy, and the
        /// caller's file is left alone.
        /// </summary>
        private async Task ProcessScreenshot(ScreenshotData data)
        {
            await default(ToBackground);

            var source = Bitmap2D.Load(data.file, new bool?(false), Elements.Assets.AlphaHandling.KeepOriginal, int.MaxValue, 1f);
            if (source.Size.x > 3840 || source.Size.y > 2160)
            {
                // numbers beyond this seem to crash the picture viewer... for now. May change with Steam Client Update, but keep in mind.
                source = source.GetRescaled(3840);
            }
            data.file = Path.GetTempFileName() + ".jpg";
            source.Save(data.file, 85, true);

            string normalFile = data.file;

            // Unrecognised screenshot types stay k_EVRScreenshotType_None.
            EVRScreenshotType evrType = EVRScreenshotType.k_EVRScreenshotType_None;
            switch (data.type)
            {
                case ScreenshotType.Mono:
                    evrType = EVRScreenshotType.k_EVRScreenshotType_Mono;
                    break;
                case ScreenshotType.Mono360:
                    evrType = EVRScreenshotType.k_EVRScreenshotType_MonoPanorama;
                    break;
                case ScreenshotType.Stereo:
                    evrType = EVRScreenshotType.k_EVRScreenshotType_Stereo;
                    // A stereo image stores both eyes side by side, so the left half becomes the
                    // preview image. For example, 3840×1080 is cropped to 1920×1080. Other types
                    // use the same file for both arguments.
                    source = source.Crop(0, 0, source.Size.x / 2, source.Size.y);
                    normalFile = Path.GetTempFileName() + ".jpg";
                    source.Save(normalFile, 85, true);
                    break;
            }

            // Steam library calls are made after switching back from the background context to the
            // world context.
            await default(ToWorld);

            var handle = SteamScreenshots.AddVRScreenshotToLibrary(
                evrType,
                normalFile,
                data.file
            );
            SteamScreenshots.SetLocation(handle, data.worldName);
            foreach (var userID in data.steamIds)
            {
                SteamScreenshots.TagUser(handle, new CSteamID(userID));
            }

            // The second file is a separate copy only for stereo, so it is deleted only then.
            await DeleteFile(data.file).ConfigureAwait(false);
            if (data.file != normalFile)
            {
                await DeleteFile(normalFile).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletion errors are swallowed and retried every second until the file is gone. It always
        /// waits at least one second, even on success.
        /// </summary>
        private async Task DeleteFile(string file)
        {
            do
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception)
                {
                }
                await Task.Delay(1000).ConfigureAwait(false);
            } while (File.Exists(file));
        }

        private void GameRichPresenceJoinRequested(GameRichPresenceJoinRequested_t request)
        {
            // Join requests are ignored when rich presence is None.
            if (RichPresencePreference < RichPresenceLevel.Basic)
            {
                return;
            }
            if (!request.m_rgchConnect.Contains("-Join"))
            {
                return;
            }
            var urlText = request.m_rgchConnect.Replace("-Join", "").Trim();
            if (!Uri.IsWellFormedUriString(urlText, UriKind.Absolute))
            {
                return;
            }
            // The join runs through the engine's global coroutine manager with zero delay, not
            // directly on the callback thread.
            Interface.Engine.GlobalCoroutineManager.RunInSeconds(0f, () =>
            {
                Userspace.JoinSession(new Uri(urlText), null, true);
            });
        }
    }
}
