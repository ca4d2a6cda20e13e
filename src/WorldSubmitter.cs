/*
 * Submits the world behind a WorldOrb to the group in GroupId, using the orb's WorldName as a live
 * status line. The work runs as a task that moves to a background thread. It first transfers
 * machine-owned records to the current user, then fetches the record and publishes it if needed
 * before upserting the submission. After the background switch, name updates go through
 * RunSynchronously.
 */
using System;
using System.Threading.Tasks;
using BepuPhysics.Collidables;
using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using FenrefenEngine.Store;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Cloud")]
public partial class WorldSubmitter : Component
{
	public const float RADIUS = 0.15f;

	public const float HEIGHT = 0.15f;

	public readonly Sync<string> GroupId;

	public readonly Sync<float> Radius;

	public readonly Sync<float> Height;

	protected readonly SyncRef<Slot> _visual;

	/// <summary>
	/// Accepts a grabbable only if its slot or a child carries a WorldOrb.
	/// </summary>
	public static bool FilterGrabbable(IGrabbable grabbable)
	{
		return grabbable.Slot.GetComponentInChildren<WorldOrb>() != null;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void SubmitButtonPressed(IButton button, ButtonEventData eventData)
	{
		Submit();
	}

	public void Submit(WorldOrb orb)
	{
		StartTask(async delegate
		{
			await RunSubmission(orb);
		});
	}

	private async Task RunSubmission(WorldOrb orb)
	{
		Uri url = orb.URL;
		Cloud.Records.ExtractRecordID(url, out string ownerId, out string recordId);
		// The home record is refused; the old name is restored after 5 seconds.
		if (recordId == "R-Home")
		{
			string oldName = orb.WorldName;
			orb.WorldName = "Can't submit your home!";
			await DelaySeconds(5f);
			orb.WorldName = oldName;
			return;
		}
		orb.WorldName = "Submitting...";
		// The name change above happens before this switch, so it is done directly; later changes
		// are queued back.
		await default(ToBackground);
		if (IdUtil.GetOwnerType(ownerId) == OwnerType.Machine)
		{
			// Machine-owned records are first moved to the current user.
			RecordOwnerTransferer ownerTransferer = new RecordOwnerTransferer(Engine, Engine.Cloud.CurrentUserID, ownerId);
			Task transferTask = ownerTransferer.TransferOwner(url);
			RunSynchronously(delegate
			{
				orb.WorldName = "Uploading...";
			});
			await transferTask;
			url = ownerTransferer.GetTransferedRecordURL(url);
			// Re-reads owner and record ids from the transferred URL, so the fetch and the
			// submission use the new record.
			Cloud.Records.ExtractRecordID(url, out ownerId, out recordId);
		}
		CloudResult<Store.Record> cloudResult = await Engine.Cloud.Records.GetRecord<Store.Record>(ownerId, recordId);
		if (cloudResult.IsError)
		{
			UniLog.Log("Error fetching record: " + cloudResult.State.ToString() + "\n" + cloudResult.Content);
			RunSynchronously(delegate
			{
				orb.WorldName = "Error!";
			});
			return;
		}
		Store.Record record = cloudResult.Entity;
		// Submission needs a public, listed record, so both flags are set and saved. Referenced
		// records are updated in a task that is not awaited, while the save itself is awaited.
		if (!record.IsPublic || !record.IsListed)
		{
			RunSynchronously(delegate
			{
				orb.WorldName = "Publishing...";
			});
			record.IsPublic = true;
			record.IsListed = true;
			RecordManager.RecordSaveResult result = await Engine.RecordManager.SaveRecord(record);
			_ = Task.Run(async delegate
			{
				await RecordPublisher.UpdateReferencedRecords(Engine, record);
			});
			await result.task.Task;
		}
		Task<CloudResult<Submission>> task = Engine.Cloud.Groups.UpsertSubmission(GroupId.Value, ownerId, recordId);
		RunSynchronously(delegate
		{
			orb.WorldName = "Submitting...";
		});
		CloudResult<Submission> submitResult = await task;
		if (submitResult.IsError)
		{
			UniLog.Log("Error submitting record: " + submitResult.State.ToString() + "\n" + submitResult.Content);
			RunSynchronously(delegate
			{
				// A Conflict status means the group already holds this submission.
				if (submitResult.State == System.Net.HttpStatusCode.Conflict)
				{
					orb.WorldName = "Already submitted";
				}
				else
				{
					orb.WorldName = $"<color=#f00>Error!</color>\n<size=25%>{submitResult.State}</size>";
				}
			});
		}
		else
		{
			RunSynchronously(delegate
			{
				orb.WorldName = "Submitted!";
			});
			// On success the orb's own info is reloaded after 5 seconds, replacing the status
			// text.
			RunInSeconds(5f, delegate
			{
				orb.RefreshInfo();
			});
		}
	}
}
