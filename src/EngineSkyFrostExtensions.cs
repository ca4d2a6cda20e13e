/*
 * Extension helpers that check whether an announced session can run against the locally registered
 * data model, and that build invite, object and sound messages. The compatibility check first
 * requires the system hash to match. It then compares each data-model assembly with the local type
 * registry and caches the verdict per session compatibility hash in a process-wide concurrent map.
 * Object and sound messages come back at once, with content pointing at the locally saved record.
 * Each also comes with a background task that replaces that content once the upload finishes, so
 * callers can use the message before the upload is done.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.Store;
using SkyFrost.Base;
using Record = FenrefenEngine.Store.Record;

namespace FenrefenEngine;

public static class EngineSkyFrostExtensions
{
	/// <summary>
	/// Keyed by the session's combined compatibility hash, and both true and false verdicts are
	/// stored, so the per-assembly loop runs only once per hash while the process runs.
	/// </summary>
	private static ConcurrentDictionary<string, bool> _globalCompatibilityHashes = new ConcurrentDictionary<string, bool>();

	public static bool IsCompatible(this SessionInfo sessionInfo)
	{
		if (sessionInfo.SystemCompatibilityHash != GlobalTypeRegistry.SystemCompatibilityHash)
		{
			return false;
		}
		if (sessionInfo.DataModelAssemblies == null)
		{
			return false;
		}
		if (_globalCompatibilityHashes.TryGetValue(sessionInfo.CompatibilityHash, out var value))
		{
			return value;
		}
		value = true;
		// An assembly missing from the local registry, or registered with a different hash, makes
		// the whole session incompatible, and the loop stops at the first such mismatch.
		foreach (AssemblyInfo dataModelAssembly in sessionInfo.DataModelAssemblies)
		{
			AssemblyTypeRegistry assemblyTypeRegistry = GlobalTypeRegistry.TryGetTypeRegistry(dataModelAssembly.Name);
			if (assemblyTypeRegistry == null)
			{
				value = false;
				break;
			}
			if (assemblyTypeRegistry.CompatibilityHash != dataModelAssembly.CompatibilityHash)
			{
				value = false;
				break;
			}
		}
		// TryAdd leaves an existing entry in place, so if two threads race on the same hash, the
		// first stored verdict is kept.
		_globalCompatibilityHashes.TryAdd(sessionInfo.CompatibilityHash, value);
		return value;
	}

	public static async Task<Message> CreateInviteMessage(this UserMessages userMessages, World world)
	{
		if (world.IsAuthority)
		{
			// The host admits the recipient first, then waits until all global URIs are registered
			// before generating the session info that the invite carries.
			world.AllowUserToJoin(userMessages.UserId);
			while (!world.AllGlobalUrisRegistered)
			{
				await default(NextUpdate);
			}
		}
		return userMessages.CreateInviteMessage(world.GenerateSessionInfo());
	}

	public static async Task<ObjectMessageData> CreateObjectMessage(this UserMessages userMessages, Slot objectRoot, bool saveRoot)
	{
		// The id is generated up front so the saved record can be tagged with it before the
		// message object exists.
		string messageId = Message.GenerateId();
		ItemHelper.ItemUploadTask syncTask = await ItemHelper.SaveItemAndSync(objectRoot, saveRoot, delegate(Record r)
		{
			if (r.Tags == null)
			{
				r.Tags = new HashSet<string>();
			}
			r.Tags.Add(RecordTags.MessageItem);
			r.Tags.Add(RecordTags.CorrespondingMessageId(messageId));
		}).ConfigureAwait(continueOnCapturedContext: false);
		// A null upload task means the item wasn't saved, so no message is built.
		if (syncTask == null)
		{
			return null;
		}
		Message message = new Message
		{
			Id = messageId,
			MessageType = SkyFrost.Base.MessageType.Object,
			SendTime = DateTime.UtcNow
		};
		message.SetContent(syncTask.Record);
		return new ObjectMessageData
		{
			message = message,
			uploadTask = Task.Run(async delegate
			{
				await syncTask.UploadTask.Task.ConfigureAwait(continueOnCapturedContext: false);
				// Works on a clone with both manifests cleared, so the message content leaves them
				// out while the uploaded record itself is untouched.
				Record record = syncTask.UploadTask.Record.Clone<Record>();
				record.Manifest = null;
				record.AssetManifest = null;
				message.SetContent(record);
			})
		};
	}

	public static async Task<ObjectMessageData> CreateSoundMessage(this UserMessages userMessages, Engine engine, AudioX sound)
	{
		string messageId = Message.GenerateId();
		// Moves to a background thread before the audio asset is saved to the local database.
		await default(ToBackground);
		Uri assetUri = await engine.LocalDB.SaveAssetAsync(sound).ConfigureAwait(continueOnCapturedContext: false);
		Record record = RecordHelper.CreateForAudioClip<Record>("Voice Message", engine.Cloud.Session.CurrentUserID, assetUri.ToString());
		if (record.Tags == null)
		{
			record.Tags = new HashSet<string>();
		}
		record.Tags.Add(RecordTags.MessageItem);
		record.Tags.Add(RecordTags.CorrespondingMessageId(messageId));
		RecordManager.RecordSaveResult saveResult = await engine.RecordManager.SaveRecord(record);
		// If the record wasn't saved, no message is built and null is returned.
		if (!saveResult.saved)
		{
			return null;
		}
		Message message = new Message
		{
			Id = messageId,
			MessageType = SkyFrost.Base.MessageType.Sound,
			SendTime = DateTime.UtcNow
		};
		message.SetContent(record);
		return new ObjectMessageData
		{
			message = message,
			uploadTask = Task.Run(async delegate
			{
				await saveResult.task.Task;
				message.SetContent(saveResult.task.Record);
			})
		};
	}
}
