// Stand-in for the cloud client library (SkyFrost.Base): the signed-in user's contacts, kept in
// the in-memory store per user.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SkyFrost.Base;

public enum ContactStatus
{
	None,
	SearchResult,
	Requested,
	Ignored,
	Blocked,
	Accepted
}

public class Contact
{
	/// <summary>
	/// The user whose contact list this entry is in.
	/// </summary>
	public string OwnerId { get; set; }

	public string ContactUserId { get; set; }

	public string ContactUsername { get; set; }

	public ContactStatus ContactStatus { get; set; }

	/// <summary>
	/// The other user asked to become a contact and this user has not answered.
	/// </summary>
	public bool IsAccepted { get; set; }

	public UserProfile Profile { get; set; }

	public DateTime LatestMessageTime { get; set; }

	/// <summary>
	/// Carried over from another platform, where the other side has not migrated yet.
	/// </summary>
	public bool IsPartiallyMigrated { get; set; }

	public bool IsSelfContact => OwnerId != null && OwnerId == ContactUserId;

	public bool IsContactRequest => ContactStatus == ContactStatus.Requested && !IsAccepted;

	public Contact Clone() => (Contact)MemberwiseClone();
}

/// <summary>
/// A contact with its status now and before the last change.
/// </summary>
public class ContactData
{
	public Contact Contact { get; set; }

	public string UserId => Contact?.ContactUserId;

	public UserStatus CurrentStatus { get; set; }

	public UserStatus PreviousStatus { get; set; }
}

public class ContactsManager
{
	public SkyFrostInterface Cloud { get; }

	public event Action<ContactData> ContactAdded;

	public event Action<ContactData> ContactStatusChanged;

	public ContactsManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	private List<Contact> CurrentContacts()
	{
		string owner = Cloud.CurrentUserID;
		lock (Cloud.Store.Lock)
		{
			if (owner == null || !Cloud.Store.Contacts.TryGetValue(owner, out var contacts))
			{
				return new List<Contact>();
			}
			return contacts.Values.Select((Contact c) => c.Clone()).ToList();
		}
	}

	/// <summary>
	/// Contact requests the signed-in user has not answered.
	/// </summary>
	public int ContactRequestCount => CurrentContacts().Count((Contact c) => c.IsContactRequest);

	public Contact GetContact(string userId)
	{
		return CurrentContacts().FirstOrDefault((Contact c) => string.Equals(c.ContactUserId, userId, StringComparison.OrdinalIgnoreCase));
	}

	public Contact FindContact(Predicate<Contact> predicate)
	{
		return CurrentContacts().Find(predicate);
	}

	/// <summary>
	/// Whether the user is in the contact list. With <paramref name="acceptedOnly"/> only
	/// accepted contacts count; otherwise pending requests count too.
	/// </summary>
	public bool IsContact(string userId, bool acceptedOnly)
	{
		if (userId == null)
		{
			return false;
		}
		Contact contact = GetContact(userId);
		if (contact == null)
		{
			return false;
		}
		if (contact.ContactStatus == ContactStatus.Accepted)
		{
			return true;
		}
		return !acceptedOnly && contact.ContactStatus == ContactStatus.Requested;
	}

	/// <summary>
	/// Accepted contacts who are present in the session.
	/// </summary>
	public int CountPresentContacts(SessionInfo session)
	{
		if (session?.SessionUsers == null)
		{
			return 0;
		}
		return session.SessionUsers.Count((SessionUser u) => u.IsPresent && IsContact(u.UserID, acceptedOnly: true));
	}

	/// <summary>
	/// Adds or updates a contact of the signed-in user.
	/// </summary>
	public bool AddOrUpdateContact(Contact contact)
	{
		string owner = Cloud.CurrentUserID;
		if (owner == null || contact?.ContactUserId == null)
		{
			return false;
		}
		Contact stored = contact.Clone();
		stored.OwnerId = owner;
		bool added;
		lock (Cloud.Store.Lock)
		{
			if (!Cloud.Store.Contacts.TryGetValue(owner, out var contacts))
			{
				contacts = new Dictionary<string, Contact>(StringComparer.OrdinalIgnoreCase);
				Cloud.Store.Contacts.Add(owner, contacts);
			}
			added = !contacts.ContainsKey(stored.ContactUserId);
			contacts[stored.ContactUserId] = stored;
		}
		ContactData data = new ContactData
		{
			Contact = stored.Clone(),
			CurrentStatus = new UserStatus { UserId = stored.ContactUserId, OnlineStatus = OnlineStatus.Offline },
			PreviousStatus = new UserStatus { UserId = stored.ContactUserId, OnlineStatus = OnlineStatus.Offline }
		};
		if (added)
		{
			ContactAdded?.Invoke(data);
		}
		else
		{
			ContactStatusChanged?.Invoke(data);
		}
		return true;
	}
}
