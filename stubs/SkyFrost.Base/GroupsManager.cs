// Stand-in for the cloud client library (SkyFrost.Base): groups, memberships and the records
// submitted to a group's listing, kept in the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public class Group
{
	public string GroupId { get; set; }

	public string Name { get; set; }

	public string AdminUserId { get; set; }
}

public class Membership
{
	public string UserId { get; set; }

	public string GroupId { get; set; }

	public string GroupName { get; set; }
}

public class GroupsManager
{
	public SkyFrostInterface Cloud { get; }

	public GroupsManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	internal bool IsMember(string groupId, string userId)
	{
		lock (Cloud.Store.Lock)
		{
			return Cloud.Store.Memberships.Any((Membership m) => string.Equals(m.GroupId, groupId, StringComparison.OrdinalIgnoreCase) && m.UserId == userId);
		}
	}

	public Task<CloudResult<Group>> GetGroup(string groupId)
	{
		lock (Cloud.Store.Lock)
		{
			if (groupId == null || !Cloud.Store.Groups.TryGetValue(groupId, out Group group))
			{
				return Task.FromResult(CloudResult<Group>.NotFound("Group"));
			}
			return Task.FromResult(CloudResult<Group>.OK(new Group { GroupId = group.GroupId, Name = group.Name, AdminUserId = group.AdminUserId }));
		}
	}

	/// <summary>
	/// The signed-in user's group memberships.
	/// </summary>
	public Task<CloudResult<List<Membership>>> GetUserGroupMemeberships()
	{
		string user = Cloud.CurrentUserID;
		if (user == null)
		{
			return Task.FromResult(CloudResult<List<Membership>>.Unauthorized());
		}
		lock (Cloud.Store.Lock)
		{
			return Task.FromResult(CloudResult<List<Membership>>.OK(Cloud.Store.Memberships.Where((Membership m) => m.UserId == user).ToList()));
		}
	}

	/// <summary>
	/// Lists a public record in the group's listing, or refreshes its existing submission. Only
	/// members of the group may submit.
	/// </summary>
	public Task<CloudResult<Submission>> UpsertSubmission(string groupId, string ownerId, string recordId)
	{
		string user = Cloud.CurrentUserID;
		if (user == null || !IsMember(groupId, user))
		{
			return Task.FromResult(CloudResult<Submission>.Fail(HttpStatusCode.Forbidden, "Not a member of " + groupId));
		}
		lock (Cloud.Store.Lock)
		{
			if (!Cloud.Store.Records.TryGetValue(new RecordId(ownerId, recordId), out Record record))
			{
				return Task.FromResult(CloudResult<Submission>.NotFound("Record"));
			}
			if (!record.IsPublic)
			{
				return Task.FromResult(CloudResult<Submission>.Fail(HttpStatusCode.BadRequest, "Only public records can be submitted"));
			}
			record.Submissions ??= new List<Submission>();
			Submission submission = record.Submissions.Find((Submission s) => string.Equals(s.GroupId, groupId, StringComparison.OrdinalIgnoreCase));
			if (submission == null)
			{
				submission = new Submission
				{
					Id = "SUB-" + Guid.NewGuid().ToString(),
					GroupId = groupId,
					TargetRecordId = record.CombinedRecordId
				};
				record.Submissions.Add(submission);
			}
			submission.SubmissionTime = DateTime.UtcNow;
			submission.SubmittedById = user;
			record.IsListed = true;
			return Task.FromResult(CloudResult<Submission>.OK(submission));
		}
	}
}
