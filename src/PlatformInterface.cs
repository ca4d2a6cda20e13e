/*
 * Collects the platform connectors the engine can use and passes engine events on to each of them.
 * Initialize creates one instance of each listed connector type. It skips the ones the config
 * rules out and drops any that throw or report failure, then sorts the rest by descending
 * Priority, so the first becomes the primary connector whose name and username are exposed. Update
 * and the broadcast methods walk the connectors array, so they depend on Initialize having run
 * first. Dispose sets that array to null. ForEachConnector logs each connector's exception instead
 * of rethrowing it, so one failing connector does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

#nullable disable

namespace FenrefenEngine
{
    public class PlatformInterface : IDisposable
    {
        public Engine Engine { get; private set; }
        /// <summary>
        /// The connectors Initialize tries, in this order; each has a public parameterless
        /// constructor and implements IPlatformConnector.
        /// </summary>
        private static Type[] __connectorTypes = new Type[] { typeof(SteamConnector), typeof(LinuxPlatformConnector) };
        private IPlatformConnector[] connectors;

        public string PlatformName => PrimaryConnector?.PlatformName;
        public string Username => PrimaryConnector?.Username;
        /// <summary>
        /// Null before Initialize, after Dispose, or when no connector started (for example, when
        /// platform interfaces are disabled).
        /// </summary>
        public IPlatformConnector PrimaryConnector => (connectors == null || connectors.Length == 0) ? null : connectors[0];

        internal async Task Initialize(Engine engine)
        {
            Engine = engine;

            // An empty array rather than null here lets Update and the broadcast methods loop over
            // nothing.
            if (Engine.Config.DisablePlatformInterfaces)
            {
                connectors = Array.Empty<IPlatformConnector>();
                return;
            }

            var initializedConnectors = new List<IPlatformConnector>();

            for (int i = 0; i < __connectorTypes.Length; i++)
            {
                // The instance is built before filtering because the name checked against the
                // config comes from its PlatformName.
                var connector = (IPlatformConnector)Activator.CreateInstance(__connectorTypes[i]);
                var platformName = connector.PlatformName;

                if (!ShouldInitializePlatformInterface(platformName, Engine.Config))
                {
                    UniLog.Log("Skipping initialization of disallowed platform interface: " + platformName);

                    continue;
                }

                engine.InitProgress?.SetSubphase("Initializing " + platformName + " Platform Interface");

                // A connector that returns false or throws is left out, and the loop moves on to
                // the next type.
                try
                {
                    if (await connector.Initialize(this))
                    {
                        initializedConnectors.Add(connector);
                    }
                }
                catch (Exception ex)
                {
                    UniLog.Error($"Exception initializing connector: {connector}\n{ex}");
                }
            }

            connectors = initializedConnectors.ToArray();

            // The negated comparison sorts highest Priority first. For example, priorities 0 and 5
            // end up as [5, 0], so the priority-5 connector becomes PrimaryConnector. Array.Sort
            // is not stable, so connectors with equal priority may change order.
            Array.Sort(connectors, (a, b) => -a.Priority.CompareTo(b.Priority));
        }

        /// <summary>
        /// The disallowed list is checked first and wins, and both lists ignore case. A null
        /// allowed list permits any platform that is not disallowed, while a non-null empty one
        /// rejects every platform. For example, Allowed = ["steam"] lets "Steam" through.
        /// </summary>
        internal static bool ShouldInitializePlatformInterface(string platformName, AppConfig config)
        {
            if (
                config.DisallowedPlatformInterfaces is not null &&
                config.DisallowedPlatformInterfaces.Contains(platformName, StringComparer.InvariantCultureIgnoreCase)
            )
            {
                return false;
            }
            if (
                config.AllowedPlatformInterfaces is not null && (
                    !config.AllowedPlatformInterfaces.Any() ||
                    !config.AllowedPlatformInterfaces.Contains(platformName, StringComparer.InvariantCultureIgnoreCase)
                )
            )
            {
                return false;
            }
            return true;
        }

        public void Update()
        {
            foreach (var connector in connectors)
            {
                connector.Update();
            }
        }

        /// <summary>
        /// Broadcasts to connectors in priority order, catching exceptions per connector.
        /// </summary>
        public void ForEachConnector(Action<IPlatformConnector> action)
        {
            foreach (var connector in connectors)
            {
                try
                {
                    action(connector);
                }
                catch (Exception ex)
                {
                    UniLog.Error("Exception when updating platform connector: " + connector + "\n" + DebugManager.PreprocessException(ex));
                }
            }
        }

        /// <summary>
        /// Builds a map of identity keys. "UID" holds a token hashed from the engine UID, and each
        /// connector adds PlatformName → PlatformUserId. Connectors with a blank name or id are
        /// skipped. For a duplicate name, the first connector in priority order wins. If
        /// IsPlatformNameUnique is set, a "&lt;name&gt;-Username" entry is also added. For example,
        /// a Steam id 765 adds {"Steam": "765"}, and SteamConnector adds no username entry.
        /// </summary>
        public Dictionary<string, string> GetExtraUserIds()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            if (Engine.UID != null)
                dict.Add("UID", CryptoHelper.HashIDToToken(Engine.UID, null));
            ForEachConnector(c =>
            {
                var platformName = c.PlatformName;
                var platformUserId = c.PlatformUserId;
                if (string.IsNullOrWhiteSpace(platformUserId) || string.IsNullOrWhiteSpace(platformName)) return;
                if (dict.ContainsKey(platformName)) return;
                dict.Add(platformName, platformUserId);
                if (c.IsPlatformNameUnique)
                {
                    platformName += "-Username";
                    platformUserId = c.Username;
                    if (dict.ContainsKey(platformName)) return;
                    dict.Add(platformName, platformUserId);
                }
            });
            return dict;
        }

        /// <summary>
        /// Returns the connectors that are of type T and pass the optional filter, in priority
        /// order. The list is empty if none match.
        /// </summary>
        public List<T> GetConnectors<T>(Predicate<T> filter = null) where T : class
        {
            var list = new List<T>();
            foreach (var connector in connectors)
            {
                if (connector is T casted && (filter == null || filter(casted)))
                {
                    list.Add(casted);
                }
            }
            return list;
        }

        public void SetCurrentStatus(World world, bool isPrivate, int totalWorldCount)
        {
            ForEachConnector(c => c.SetCurrentStatus(world, isPrivate, totalWorldCount));
        }

        public void ClearCurrentStatus()
        {
            ForEachConnector(c => c.ClearCurrentStatus());
        }

        public void NotifyOfLocalUser(User user)
        {
            ForEachConnector(c => c.NotifyOfLocalUser(user));
        }

        public void NotifyOfFile(string file, string name)
        {
            ForEachConnector(c => c.NotifyOfFile(file, name));
        }

        public void NotifyOfScreenshot(World world, string file, ScreenshotType type, DateTime time)
        {
            ForEachConnector(c => c.NotifyOfScreenshot(world, file, type, time));
        }

        public void Dispose()
        {
            ForEachConnector(c => c.Dispose());
            // After this, PrimaryConnector, PlatformName and Username return null.
            connectors = null;
        }
    }
}
