// Stand-in for the cloud client library (SkyFrost.Base): moving an account over from another
// platform. The stand-in records the tasks asked for; it cannot reach the source platform, so
// each task ends failed with that reason.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum MigrationState
{
	Pending,
	InQueue,
	Migrating,
	Complete,
	Failed
}

/// <summary>
/// What parts of an account to migrate.
/// </summary>
public class AccountMigrationConfig
{
	public bool MigrateContacts { get; set; }

	public bool MigrateMessageHistory { get; set; }

	public bool MigrateCloudVariables { get; set; }

	public bool MigrateCloudVariableDefinitions { get; set; }

	public bool MigrateUserRecords { get; set; }

	public bool MigrateGroups { get; set; }

	public bool PreserveOldHome { get; set; }

	/// <summary>
	/// The groups to migrate; null for all the user administers.
	/// </summary>
	public HashSet<string> GroupsToMigrate { get; set; }

	public bool IsMigratingSomething => MigrateContacts || MigrateMessageHistory || MigrateCloudVariables || MigrateCloudVariableDefinitions || MigrateUserRecords || MigrateGroups;

	public void ClearAll()
	{
		MigrateContacts = false;
		MigrateMessageHistory = false;
		MigrateCloudVariables = false;
		MigrateCloudVariableDefinitions = false;
		MigrateUserRecords = false;
		MigrateGroups = false;
		PreserveOldHome = false;
		GroupsToMigrate = null;
	}
}

/// <summary>
/// The source account of a migration and how to reach it.
/// </summary>
public class MigrationInitialization
{
	public UserSession SourceSession { get; set; }

	public AccountMigrationConfig Config { get; set; }

	public SkyFrostConfig SourceCloudConfig { get; set; }

	public string SourceSecretMachineID { get; set; }

	public string SourceUID { get; set; }
}

public class AccountMigrationTask
{
	public string TaskId { get; set; }

	public string OwnerId { get; set; }

	public string Name { get; set; }

	public string Description { get; set; }

	public MigrationState State { get; set; }

	public DateTimeOffset CreatedOn { get; set; }

	public DateTime? StartedOn { get; set; }

	public DateTime? CompletedOn { get; set; }

	public string FailureReason { get; set; }
}

public class MigrationManager
{
	private readonly List<AccountMigrationTask> _tasks = new List<AccountMigrationTask>();

	public SkyFrostInterface Cloud { get; }

	public MigrationManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// The signed-in user's migration tasks.
	/// </summary>
	public List<AccountMigrationTask> MigrationTasks
	{
		get
		{
			lock (_tasks)
			{
				return _tasks.Where((AccountMigrationTask t) => t.OwnerId == Cloud.CurrentUserID).ToList();
			}
		}
	}

	public Task<CloudResult<List<AccountMigrationTask>>> CreateMigrationTask(MigrationInitialization initialization, bool migrateFavorites, bool overwriteFavorites)
	{
		string user = Cloud.CurrentUserID;
		if (user == null)
		{
			return Task.FromResult(CloudResult<List<AccountMigrationTask>>.Unauthorized());
		}
		if (initialization?.SourceSession == null || (!(initialization.Config?.IsMigratingSomething ?? false) && !migrateFavorites))
		{
			return Task.FromResult(CloudResult<List<AccountMigrationTask>>.Fail(HttpStatusCode.BadRequest, "Migration.NothingSelected"));
		}
		DateTime now = DateTime.UtcNow;
		string source = initialization.SourceCloudConfig?.Platform?.Name ?? "unknown platform";
		AccountMigrationTask task = new AccountMigrationTask
		{
			TaskId = "MT-" + Guid.NewGuid().ToString(),
			OwnerId = user,
			Description = $"{source} account {initialization.SourceSession.UserId}",
			State = MigrationState.InQueue,
			CreatedOn = now
		};
		lock (_tasks)
		{
			_tasks.Add(task);
		}
		return Task.FromResult(CloudResult<List<AccountMigrationTask>>.OK(new List<AccountMigrationTask> { task }));
	}

	/// <summary>
	/// Advances queued tasks: this client cannot reach the source platform, so they fail.
	/// </summary>
	public void ForceMigrationTaskUpdate()
	{
		lock (_tasks)
		{
			foreach (AccountMigrationTask task in _tasks.Where((AccountMigrationTask t) => t.State == MigrationState.InQueue))
			{
				task.StartedOn = DateTime.UtcNow;
				task.CompletedOn = task.StartedOn;
				task.State = MigrationState.Failed;
				task.FailureReason = "The source platform cannot be reached from this client";
			}
		}
	}
}
