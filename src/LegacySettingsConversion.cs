/*
 * Converts a user's stored settings record into the current settings system. The owner overload
 * fetches the record with ID "R-Settings", loads its asset into a new slot, finds the
 * LegacySettingsData component there and hands it to ConvertSettings(data), which runs one
 * converter per category in a fixed order. Most converters read values by dotted path through
 * LegacySettingsData.TryGetValue inside a Settings.UpdateActiveSettingAsync callback, and they set
 * a field only when its value is found with the right type. Audio values come from local database
 * variables instead and go to separate screen and VR setting instances. Ban and block lists are
 * turned into UserFingerprint entries by GetFingerprint.
 */
using Elements.Core;
using FenrefenEngine.Store;
using SkyFrost.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

public static class LegacySettingsConversion
{
	/// <summary>
	/// Converts the settings of the cloud user currently signed in to the engine by passing that
	/// user's ID to the owner overload.
	/// </summary>
	public static Task ConvertSettings(World world)
	{
		return ConvertSettings(world, world.Engine.Cloud.CurrentUserID);
	}

	public static async Task ConvertSettings(World world, string ownerId)
	{
		UniLog.Log("Fetching legacy settings for conversion for " + ownerId);
		// When the fetch is not OK the method only logs and returns, so no slot is created and no
		// setting is changed.
		CloudResult<FenrefenEngine.Store.Record> result = await world.Engine.RecordManager.FetchRecord(ownerId, "R-Settings").ConfigureAwait(continueOnCapturedContext: false);
		if (!((CloudResult)result).IsOK)
		{
			UniLog.Log($"Failed to fetch legacy settings for conversion for {ownerId}: {result}");
			return;
		}
		UniLog.Log("Loading legacy settings for conversion for " + ownerId);
		// The fetch above was awaited with ConfigureAwait(false), so the slot creation and loading
		// below come after this ToWorld await rather than on whatever context the fetch resumed
		// on.
		await default(ToWorld);
		// The record's asset is loaded under this new slot, so the data component can then be
		// searched for among the slot's children.
		Slot slot = world.AddSlot("LegacySettings");
		await slot.LoadObjectAsync(new Uri(result.Entity.AssetURI));
		LegacySettingsData settingsData = slot.GetComponentInChildren<LegacySettingsData>();
		// If the loaded object has no LegacySettingsData component anywhere under the slot,
		// nothing is converted.
		if (settingsData == null)
		{
			UniLog.Warning("Failed to load legacy settings for " + ownerId + ", cannot convert");
			return;
		}
		UniLog.Log("Converting legacy settings for " + ownerId);
		// Exceptions thrown by any converter are logged here and not rethrown, so the returned
		// task still completes. A failure in the fetch or load steps above falls outside this try.
		try
		{
			await ConvertSettings(settingsData);
			UniLog.Log("Finished converting legacy setting for " + ownerId);
		}
		catch (Exception ex)
		{
			UniLog.Error("Exception converting legacy settings for " + ownerId + ":\n" + ex, true);
		}
	}

	/// <summary>
	/// Runs every category converter one after another, and each is awaited before the next starts.
	/// If one throws, the remaining converters do not run and the exception reaches the caller.
	/// </summary>
	public static async Task ConvertSettings(LegacySettingsData data)
	{
		await ConvertLanguageSettings(data);
		await ConvertUserMetrics(data);
		await ConvertGeneralControlsSettings(data);
		await ConvertMovementSettings(data);
		await ConvertLaserSettings(data);
		await ConvertPhotoSettings(data);
		await ConvertAudioSettings(data);
		await ConvertPrivacySettings(data);
		await ConvertHostAccessSettings(data);
		await ConvertBanSettings(data);
	}

	public static async Task ConvertLanguageSettings(LegacySettingsData data)
	{
		UniLog.Log("Converting language settings");
		await Settings.UpdateActiveSettingAsync(delegate(LocaleSettings s)
		{
			// When the key is absent or not a string, TryGetValue returns false and the current
			// locale is left as it is. The same rule holds for every field in the converters
			// below.
			if (data.TryGetValue<string>("Interface.Locale", out var value))
			{
				s.PrimaryInterfaceLocaleCode.Value = value;
			}
		});
	}

	public static async Task ConvertLaserSettings(LegacySettingsData data)
	{
		UniLog.Log("Converting laser settings");
		// Each of the six values is checked on its own, so a missing or mistyped one leaves only
		// its own field unchanged.
		await Settings.UpdateActiveSettingAsync(delegate(LaserSettings s)
		{
			if (data.TryGetValue<float>("Input.Laser.SmoothSpeed", out var value))
			{
				s.SmoothSpeed.Value = value;
			}
			if (data.TryGetValue<float>("Input.Laser.SmoothModulateStartAngle", out var startAngle))
			{
				s.ModulateStartAngle.Value = startAngle;
			}
			if (data.TryGetValue<float>("Input.Laser.SmoothModulateEndAngle", out var endAngle))
			{
				s.ModulateEndAngle.Value = endAngle;
			}
			if (data.TryGetValue<float>("Input.Laser.SmoothModulateExp", out var exponent))
			{
				s.ModulateExponent.Value = exponent;
			}
			if (data.TryGetValue<float>("Input.Laser.SmoothModulateMultiplier", out var speedMultiplier))
			{
				s.ModulateSpeedMultiplier.Value = speedMultiplier;
			}
			if (data.TryGetValue<float>("Input.Laser.StickThreshold", out var stickThreshold))
			{
				s.StickThreshold.Value = stickThreshold;
			}
		});
	}

	public static async Task ConvertPhotoSettings(LegacySettingsData data)
	{
		UniLog.Log("Converting photo settings");
		await Settings.UpdateActiveSettingAsync(delegate(PhotoCaptureSettings s)
		{
			if (data.TryGetValue<string>("Photos.AutoSavePath", out var value))
			{
				s.PhotoAutosavePath.Value = value;
			}
		});
	}

	public static async Task ConvertUserMetrics(LegacySettingsData data)
	{
		UniLog.Log("Converting user metrics settings");
		await Settings.UpdateActiveSettingAsync(delegate(UserMetricsSettings s)
		{
			// The height may have been stored as either float or double. The float read is tried
			// first, and the double read runs only when the float read fails or gives 0 or less.
			// For example, a stored double of 1.75 fails the float read (with a warning) and is
			// written as 1.75f. A height of 0 or less is never written.
			if (data.TryGetValue<float>("Input.User.Height", out var value) && value > 0f)
			{
				s.UserHeight.Value = value;
			}
			else if (data.TryGetValue<double>("Input.User.Height", out var doubleHeight) && doubleHeight > 0.0)
			{
				s.UserHeight.Value = (float)doubleHeight;
			}
		});
	}

	public static async Task ConvertAudioSettings(LegacySettingsData data)
	{
		UniLog.Log("Converting audio settings");
		// Audio settings are not written through UpdateActiveSettingAsync. Instead, a globally
		// registered SettingManager whose IsSupressed is false is looked up, and without one every
		// audio value is skipped.
		SettingManager settingManager = data.World.GetGloballyRegisteredComponent<SettingManager>((SettingManager m) => !m.IsSupressed);
		if (settingManager == null)
		{
			UniLog.Warning("Cannot find active setting manager, cannot convert settings");
			return;
		}
		VR_ActiveSetttingSwitchSource vrActiveSource = SettingSwitchSource.EnsureSettingSwitchSource<VR_ActiveSetttingSwitchSource>(data.World);
		// The list's single switch value selects which instance GetSetting returns: false here
		// yields the screen instances.
		List<SettingSwitchValue> switches = new List<SettingSwitchValue>
		{
			new SettingSwitchValue(vrActiveSource, false)
		};
		AudioInputFilteringSettings screenFiltering = settingManager.GetSetting<AudioInputFilteringSettings>(switches);
		AudioAccessibilitySettings screenAccessibility = settingManager.GetSetting<AudioAccessibilitySettings>(switches);
		// These values are read from the engine's local database variables, not from the record
		// tree, and each write happens only when its variable has a value.
		await data.TrySetFromVariable("AudioSystem.NoiseGateThreshold.Screen", delegate(float v)
		{
			screenFiltering.NoiseGateThreshold.Value = v;
		});
		await data.TrySetFromVariable("AudioSystem.NormalizationThreshold.Screen", delegate(float v)
		{
			screenFiltering.NormalizationThreshold.Value = v;
		});
		await data.TrySetFromVariable("AudioSystem.WhisperVoiceVolume.Screen", delegate(float v)
		{
			screenAccessibility.WhisperVolume.Value = v;
		});
		// Replacing the list's only entry with true makes the next GetSetting calls return the VR
		// instances. The screen instances already captured by the lambdas above are unaffected.
		switches[0] = new SettingSwitchValue(vrActiveSource, true);
		AudioInputFilteringSettings vrFiltering = settingManager.GetSetting<AudioInputFilteringSettings>(switches);
		AudioAccessibilitySettings vrAccessibility = settingManager.GetSetting<AudioAccessibilitySettings>(switches);
		await data.TrySetFromVariable("AudioSystem.NoiseGateThreshold.VR", delegate(float v)
		{
			vrFiltering.NoiseGateThreshold.Value = v;
		});
		await data.TrySetFromVariable("AudioSystem.NormalizationThreshold.VR", delegate(float v)
		{
			vrFiltering.NormalizationThreshold.Value = v;
		});
		await data.TrySetFromVariable("AudioSystem.WhisperVoiceVolume.VR", delegate(float v)
		{
			vrAccessibility.WhisperVolume.Value = v;
		});
	}

	public static async Task ConvertMovementSettings(LegacySettingsData data)
	{
		UniLog.Log("Converting movement settings");
		await Settings.UpdateActiveSettingAsync(delegate(MovementSettings s)
		{
			if (data.TryGetValue<bool>("Input.SmoothTurn.Enabled", out var value))
			{
				s.UseSmoothTurn.Value = value;
			}
			if (data.TryGetValue<float>("Input.SmoothTurn.Speed", out var turnSpeed))
			{
				s.SmoothTurnSpeed.Value = turnSpeed;
			}
			if (data.TryGetValue<float>("Input.SnapTurn.Angle", out var snapAngle))
			{
				s.SnapTurnAngle.Value = snapAngle;
			}
			if (data.TryGetValue<bool>("Input.SmoothTurn.ExclusiveMode", out var exclusiveMode))
			{
				s.SmoothTurnExclusiveMode.Value = exclusiveMode;
			}
			if (data.TryGetValue<bool>("Input.UseHeadDirection", out var useHeadDirection))
			{
				s.UseHeadDirectionForMovement.Value = useHeadDirection;
			}
			// The stored movement speed is written to NoClipSpeed.
			if (data.TryGetValue<float>("Input.MovementSpeed", out var movementSpeed))
			{
				s.NoClipSpeed.Value = movementSpeed;
			}
		});
	}

	public static async Task ConvertGeneralControlsSettings(LegacySettingsData data)
	{
		UniLog.Log("Converting general controls settings");
		await Settings.UpdateActiveSettingAsync(delegate(GeneralControlsSettings s)
		{
			if (data.TryGetValue<float>("Input.DoubleClickInterval", out var value))
			{
				s.DoubleClickInterval.Value = value;
			}
		});
	}

	public static async Task ConvertPrivacySettings(LegacySettingsData data)
	{
		UniLog.Log("Converting privacy settings");
		await Settings.UpdateActiveSettingAsync(delegate(MessagingPrivacySettings s)
		{
			if (data.TryGetValue<bool>("Cloud.Messaging.DoNotSendReadStatus", out var value))
			{
				s.DoNotSendReadStatus.Value = value;
			}
		});
	}

	public static async Task ConvertHostAccessSettings(LegacySettingsData data)
	{
		UniLog.Log("Converting host access settings");
		await Settings.UpdateActiveSettingAsync(delegate(HostAccessSettings s)
		{
			// The stored host permissions are a dictionary keyed by address, with one
			// HostAccessPermission per entry. If the root is missing or is not a dictionary,
			// nothing is converted.
			SyncDictionary<string, SyncVar> syncDictionary = data.GetSetting("Security.HostAccessPermission")?.AsDictionary<string, SyncVar>();
			if (syncDictionary == null)
			{
				UniLog.Warning("Couldn't find host access permission setting root, cannot convert");
				return;
			}
			foreach (KeyValuePair<string, SyncVar> element in syncDictionary.Elements)
			{
				// An entry whose value cannot be read as a HostAccessPermission is logged and
				// skipped.
				if (!element.Value.TryGetValue(out HostAccessPermission value))
				{
					UniLog.Warning("Failed to read host access permission for " + element.Key);
					continue;
				}
				string address = element.Key?.Trim();
				address = address.Replace("http://", "").Replace("https://", "").Replace("ftp://", "");
				if (address.StartsWith("\"") && address.EndsWith("\""))
				{
					address = address.Substring(1, address.Length - 2);
				}
				if (address.EndsWith("/"))
				{
					address = address.Substring(0, address.Length - 1);
				}
				string host;
				// A result of 0 stands for no port. Because the checks below test result > 0, a
				// parsed port of 0 or less is handled like a missing port.
				int result = 0;
				if (address.Contains(":"))
				{
					string[] hostParts = address.Split(':');
					host = hostParts[0];
					// An unparsable port skips the whole entry, so no rule is added for that host.
					if (!int.TryParse(hostParts[1], out result))
					{
						UniLog.Warning("Failed to parse port for host: " + address + " (port: " + hostParts[1]);
						continue;
					}
				}
				else
				{
					host = address;
				}
				// Allowed with a port permits both websocket and HTTP on that port, while Allowed
				// without a port permits HTTP on 80 and 443 only. Denied blocks both HTTP and
				// websocket, either on the given port or with a null port when none was given. Any
				// other permission value adds no rule.
				if (value == HostAccessPermission.Allowed)
				{
					if (result > 0)
					{
						s.AllowWebsocket(host, result, "Legacy Setting");
						s.AllowHTTP_Requests(host, result, "Legacy Setting");
					}
					else
					{
						s.AllowHTTP_Requests(host, 80, "Legacy Setting");
						s.AllowHTTP_Requests(host, 443, "Legacy Setting");
					}
				}
				else if (value == HostAccessPermission.Denied)
				{
					if (result > 0)
					{
						s.BlockHTTP_Requests(host, result, "Legacy Setting");
						s.BlockWebsocket(host, result, "Legacy Setting");
					}
					else
					{
						s.BlockHTTP_Requests(host, null, "Legacy Setting");
						s.BlockWebsocket(host, null, "Legacy Setting");
					}
				}
			}
		});
	}

	public static async Task ConvertBanSettings(LegacySettingsData data)
	{
		UniLog.Log("Converting ban settings");
		await Settings.UpdateActiveSettingAsync(delegate(UserRestrictionsSettings s)
		{
			// All four lists are read before any entry is written. A list that is missing or is
			// not a dictionary is skipped, and GetSetting logs the missing path.
			SyncDictionary<string, SyncVar> fullBans = data.GetSetting("Security.Ban.Blacklist")?.AsDictionary<string, SyncVar>();
			SyncDictionary<string, SyncVar> worldBans = data.GetSetting("Security.Ban.WorldBlacklist")?.AsDictionary<string, SyncVar>();
			SyncDictionary<string, SyncVar> mutualBlocks = data.GetSetting("Security.Block.MutualBanList")?.AsDictionary<string, SyncVar>();
			SyncDictionary<string, SyncVar> avatarBlocks = data.GetSetting("Security.Block.AvatarBlockList")?.AsDictionary<string, SyncVar>();
			// The avatar loop runs before the mutual loop, so where both set BlockType on the same
			// entry, the value left is Mutual.
			if (avatarBlocks != null)
			{
				foreach (KeyValuePair<string, SyncVar> element in avatarBlocks.Elements)
				{
					UserFingerprint fingerprint = GetFingerprint(element.Value);
					if (fingerprint == null)
					{
						UniLog.Warning("Could not get fingerprint for avatar block ID: " + element.Key);
					}
					else
					{
						s.GetEntryForUpdate(fingerprint).BlockType.Value = BlockType.Avatar;
					}
				}
			}
			if (mutualBlocks != null)
			{
				foreach (KeyValuePair<string, SyncVar> element in mutualBlocks.Elements)
				{
					UserFingerprint fingerprint = GetFingerprint(element.Value);
					if (fingerprint == null)
					{
						UniLog.Warning("Could not get fingerprint for mutual block ID: " + element.Key);
					}
					else
					{
						s.GetEntryForUpdate(fingerprint).BlockType.Value = BlockType.Mutual;
					}
				}
			}
			// Full bans set IsFullyBanned and leave BlockType as the block loops set it, so an
			// entry can carry both a block and a ban.
			if (fullBans != null)
			{
				foreach (KeyValuePair<string, SyncVar> element in fullBans.Elements)
				{
					UserFingerprint fingerprint = GetFingerprint(element.Value);
					if (fingerprint == null)
					{
						UniLog.Warning("Could not get fingerprint for ban ID: " + element.Key);
						continue;
					}
					s.GetEntryForUpdate(fingerprint).IsFullyBanned.Value = true;
					UniLog.Log("Converted full ban " + element.Key);
				}
			}
			// World bans nest three levels: owner ID, then record ID, then ban entries. Each
			// fingerprint gets the owner and record joined by a colon added to BannedWorldList, so
			// owner O with record R adds "O:R". An owner or record whose value is not a dictionary
			// is logged and skipped.
			if (worldBans != null)
			{
				foreach (KeyValuePair<string, SyncVar> ownerEntry in worldBans.Elements)
				{
					string key = ownerEntry.Key;
					SyncDictionary<string, SyncVar> ownerBans = ownerEntry.Value.AsDictionary<string, SyncVar>();
					if (ownerBans == null)
					{
						UniLog.Warning("OwnerId " + key + " world bans have no subitems");
						continue;
					}
					foreach (KeyValuePair<string, SyncVar> recordEntry in ownerBans.Elements)
					{
						string recordId = recordEntry.Key;
						SyncDictionary<string, SyncVar> recordBans = recordEntry.Value.AsDictionary<string, SyncVar>();
						if (recordBans == null)
						{
							UniLog.Warning("OwnerId " + key + ", RecordId " + recordId + " has no bans");
							continue;
						}
						foreach (KeyValuePair<string, SyncVar> banEntry in recordBans.Elements)
						{
							UserFingerprint fingerprint = GetFingerprint(banEntry.Value);
							if (fingerprint == null)
							{
								UniLog.Warning($"Could not get fingerprint for world ban ID: {banEntry.Key}. ValueType: {ownerEntry.Value.ElementType}");
								continue;
							}
							s.GetEntryForUpdate(fingerprint).BannedWorldList.Add(key + ":" + recordId);
							UniLog.Log($"Converted world {key}:{recordId} ban {banEntry.Key}");
						}
					}
				}
			}
		});
	}

	/// <summary>
	/// Returns null when the entry is not a dictionary; otherwise the dictionary overload decides.
	/// </summary>
	private static UserFingerprint GetFingerprint(SyncVar root)
	{
		SyncDictionary<string, SyncVar> syncDictionary = root.AsDictionary<string, SyncVar>();
		if (syncDictionary == null)
		{
			return null;
		}
		return GetFingerprint(syncDictionary);
	}

	/// <summary>
	/// Reads the UserName, UserId and MachineId items as strings, and the ExtraIds item as a
	/// dictionary of strings. An absent or non-string item leaves its ID null or keeps it out of
	/// the extra IDs.
	/// </summary>
	private static UserFingerprint GetFingerprint(SyncDictionary<string, SyncVar> dict)
	{
		string userName = null;
		string userId = null;
		string machineId = null;
		if (dict.TryGetElement("UserName", out var element))
		{
			element.TryGetValue<string>(out userName);
		}
		if (dict.TryGetElement("UserId", out var element2))
		{
			element2.TryGetValue<string>(out userId);
		}
		if (dict.TryGetElement("MachineId", out var element3))
		{
			element3.TryGetValue<string>(out machineId);
		}
		// The extra-ID dictionary is always created, so an empty one counts as having no extra IDs
		// through the Count check in HasExtraIds.
		Dictionary<string, string> extraIds = new Dictionary<string, string>();
		if (dict.TryGetElement("ExtraIds", out var element4))
		{
			SyncDictionary<string, SyncVar> syncDictionary = element4.AsDictionary<string, SyncVar>();
			if (syncDictionary != null)
			{
				foreach (KeyValuePair<string, SyncVar> element5 in syncDictionary.Elements)
				{
					if (element5.Value.TryGetValue<string>(out var extraId))
					{
						extraIds.Add(element5.Key, extraId);
					}
				}
			}
		}
		UserFingerprint userFingerprint = new UserFingerprint(userName, userId, machineId, extraIds);
		UniLog.Log($"Fingerprint has any ids: {userFingerprint.HasAnyId}");
		// A fingerprint with no non-empty ID is discarded. For example, an entry holding only an
		// empty UserName returns null, which the callers log and skip.
		if (!userFingerprint.HasAnyId)
		{
			return null;
		}
		return userFingerprint;
	}
}
