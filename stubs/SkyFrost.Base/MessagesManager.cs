// Stand-in for the cloud client library (SkyFrost.Base): messages between users, stored in the
// in-memory store. A message is kept once for its sender and once for its recipient, as a cloud
// would; a recipient is told at once when it is the signed-in user.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum MessageType
{
	Text,
	Object,
	SessionInvite,
	Sound,
	InviteRequest
}

public class Message
{
	public string Id { get; set; }

	/// <summary>
	/// Whose copy of the message this is: the sender's or the recipient's.
	/// </summary>
	public string OwnerId { get; set; }

	public string SenderId { get; set; }

	public string RecipientId { get; set; }

	public MessageType MessageType { get; set; }

	/// <summary>
	/// The text, or the JSON of the record or session the message carries.
	/// </summary>
	public string Content { get; set; }

	public DateTime SendTime { get; set; }

	public DateTime LastUpdateTime { get; set; }

	public DateTime? ReadTime { get; set; }

	/// <summary>
	/// Set on messages loaded with the history rather than received now.
	/// </summary>
	public bool IsPreFetched { get; set; }

	public bool IsSent => OwnerId != null && OwnerId == SenderId;

	public bool IsReceived => OwnerId != null && OwnerId == RecipientId;

	public bool IsRead => ReadTime.HasValue;

	public static string GenerateId() => "MSG-" + Guid.NewGuid().ToString();

	public void SetContent<T>(T content)
	{
		Content = JsonSerializer.Serialize(content, content?.GetType() ?? typeof(T));
	}

	public T ExtractContent<T>() => Content == null ? default : JsonSerializer.Deserialize<T>(Content);

	public Message Clone() => (Message)MemberwiseClone();
}

/// <summary>
/// The conversation of the signed-in user with one other user.
/// </summary>
public class UserMessages
{
	public MessagesManager Manager { get; }

	public string UserId { get; }

	public UserMessages(MessagesManager manager, string userId)
	{
		Manager = manager;
		UserId = userId;
	}

	public List<Message> Messages => Manager.GetConversation(UserId);

	public Message CreateTextMessage(string text)
	{
		return new Message
		{
			Id = Message.GenerateId(),
			MessageType = MessageType.Text,
			Content = text,
			SendTime = DateTime.UtcNow
		};
	}

	public Message CreateInviteMessage(SessionInfo session)
	{
		Message message = new Message
		{
			Id = Message.GenerateId(),
			MessageType = MessageType.SessionInvite,
			SendTime = DateTime.UtcNow
		};
		message.SetContent(session);
		return message;
	}

	public Task<bool> SendTextMessage(string text) => SendMessage(CreateTextMessage(text));

	public Task<bool> SendMessage(Message message)
	{
		message.RecipientId = UserId;
		return Manager.Send(message);
	}
}

public class MessagesManager
{
	public SkyFrostInterface Cloud { get; }

	/// <summary>
	/// Whether reading a message lets its sender know.
	/// </summary>
	public bool SendReadNotification { get; set; } = true;

	public event Action<Message> OnMessageReceived;

	public MessagesManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// Unread messages the signed-in user received.
	/// </summary>
	public int TotalUnreadCount
	{
		get
		{
			string owner = Cloud.CurrentUserID;
			lock (Cloud.Store.Lock)
			{
				return owner == null ? 0 : Cloud.Store.Messages.Count((Message m) => m.OwnerId == owner && m.IsReceived && !m.IsRead);
			}
		}
	}

	public UserMessages GetUserMessages(string userId) => new UserMessages(this, userId);

	internal List<Message> GetConversation(string otherUserId)
	{
		string owner = Cloud.CurrentUserID;
		lock (Cloud.Store.Lock)
		{
			return Cloud.Store.Messages.Where((Message m) => m.OwnerId == owner && (m.SenderId == otherUserId || m.RecipientId == otherUserId)).Select((Message m) => m.Clone()).OrderBy((Message m) => m.SendTime).ToList();
		}
	}

	/// <summary>
	/// Stores the sender's and the recipient's copy. Fails when signed out or when the recipient
	/// has no account.
	/// </summary>
	internal Task<bool> Send(Message message)
	{
		string sender = Cloud.CurrentUserID;
		if (sender == null || message.RecipientId == null)
		{
			return Task.FromResult(false);
		}
		message.SenderId = sender;
		message.LastUpdateTime = DateTime.UtcNow;
		Message received;
		lock (Cloud.Store.Lock)
		{
			if (!Cloud.Store.Accounts.ContainsKey(message.RecipientId))
			{
				return Task.FromResult(false);
			}
			Message sent = message.Clone();
			sent.OwnerId = sender;
			received = message.Clone();
			received.OwnerId = message.RecipientId;
			Cloud.Store.Messages.Add(sent);
			Cloud.Store.Messages.Add(received);
		}
		if (received.OwnerId == sender)
		{
			OnMessageReceived?.Invoke(received.Clone());
		}
		return Task.FromResult(true);
	}

	/// <summary>
	/// Marks messages the signed-in user received as read; the senders' copies too while read
	/// notifications are on.
	/// </summary>
	public void MarkRead(IEnumerable<string> messageIds)
	{
		string owner = Cloud.CurrentUserID;
		HashSet<string> ids = new HashSet<string>(messageIds);
		lock (Cloud.Store.Lock)
		{
			foreach (Message message in Cloud.Store.Messages)
			{
				if (!ids.Contains(message.Id) || message.RecipientId != owner || message.IsRead)
				{
					continue;
				}
				if (message.IsReceived || SendReadNotification)
				{
					message.ReadTime = DateTime.UtcNow;
				}
			}
		}
	}
}
