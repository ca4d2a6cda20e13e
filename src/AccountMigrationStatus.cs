using System;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The state of the signed-in user's account migration task named by TaskId, as the cloud last
/// reported it, for a panel to show; refreshed once a second in userspace. Exists is false while
/// the cloud lists no such task. The counts and the rate are what the cloud reports of the task's
/// progress, and stay 0 while it reports none.
/// </summary>
[Category("Hidden")]
public class AccountMigrationStatus : Component
{
	public readonly Sync<string> TaskId;

	public readonly Sync<bool> Exists;

	public readonly Sync<string> Description;

	public readonly Sync<MigrationState> State;

	public readonly Sync<DateTime> CreatedOn;

	public readonly Sync<DateTime?> StartedOn;

	public readonly Sync<DateTime?> CompletedOn;

	public readonly Sync<int> EstimatedQueuePosition;

	public readonly Sync<string> CurrentlyMigrating;

	public readonly Sync<string> CurrentItem;

	public readonly Sync<double> RecordsPerMinute;

	public readonly Sync<int> MigratedContactCount;

	public readonly Sync<int> TotalContactCount;

	public readonly Sync<int> MigratedMessageCount;

	public readonly Sync<int> TotalMigratedVariableDefinitionCount;

	public readonly Sync<int> TotalMigratedVariableCount;

	public readonly Sync<int> TotalMigratedRecordCount;

	public readonly Sync<int> TotalRecordCount;

	public readonly Sync<int> TotalFailedRecordCount;

	public readonly Sync<int> MigratedGroupCount;

	public readonly Sync<int> TotalGroupCount;

	public readonly Sync<int> TotalMigratedMemberCount;

	private DateTime _lastUpdate;

	protected override void OnCommonUpdate()
	{
		if (!World.IsUserspace() || (DateTime.UtcNow - _lastUpdate).TotalSeconds < 1.0)
		{
			return;
		}
		_lastUpdate = DateTime.UtcNow;
		AccountMigrationTask task = Cloud.Migration.MigrationTasks.Find((AccountMigrationTask t) => t.TaskId == TaskId.Value);
		Exists.Value = task != null;
		if (task == null)
		{
			return;
		}
		Description.Value = task.Description;
		State.Value = task.State;
		CreatedOn.Value = task.CreatedOn.UtcDateTime;
		StartedOn.Value = task.StartedOn;
		CompletedOn.Value = task.CompletedOn;
	}
}
