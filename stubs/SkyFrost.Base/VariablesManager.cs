// Stand-in for the cloud client library (SkyFrost.Base): cloud variables, kept as text in the
// in-memory store; variables owned by a machine go to the application's local accessor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using Elements.Core;

namespace SkyFrost.Base;

public class CloudVariable
{
	public string VariableOwnerId { get; set; }

	public string Path { get; set; }

	public string Value { get; set; }

	public DateTime Timestamp { get; set; }
}

public class TimestampedCloudVariable<T>
{
	public T value;

	public DateTime timestamp;
}

/// <summary>
/// Reads and writes the variables that belong to this machine.
/// </summary>
public interface ILocalVariableAccessor
{
	Task<CloudVariable> ReadLocalVariable(string path, string defaultValue);

	Task WriteLocalVariable(CloudVariable variable);
}

/// <summary>
/// The variables the application itself defines.
/// </summary>
public static class SettingsCloudVariables
{
	public static readonly (string subpath, Type type) LAST_ONLINE_STATUS = ("Settings.LastOnlineStatus", typeof(OnlineStatus));
}

public static class CloudVariableHelper
{
	/// <summary>
	/// A path is two or more dot-separated parts of letters, digits, '_' or '-'.
	/// </summary>
	public static bool IsValidPath(string path)
	{
		if (string.IsNullOrWhiteSpace(path))
		{
			return false;
		}
		string[] parts = path.Split('.');
		if (parts.Length < 2)
		{
			return false;
		}
		foreach (string part in parts)
		{
			if (part.Length == 0)
			{
				return false;
			}
			foreach (char c in part)
			{
				if (!char.IsLetterOrDigit(c) && c != '_' && c != '-')
				{
					return false;
				}
			}
		}
		return true;
	}

	public static string Encode<T>(T value)
	{
		return value switch
		{
			null => null,
			string text => text,
			Uri uri => uri.ToString(),
			Enum e => e.ToString(),
			IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
			// The engine's vectors, colors and quaternions in their text form: JSON sees none of their fields.
			_ when Coder<T>.SupportsStringCoding => value.ToString(),
			_ => JsonSerializer.Serialize(value)
		};
	}

	public static T Decode<T>(string text)
	{
		if (text == null)
		{
			return default;
		}
		Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
		if (type == typeof(string))
		{
			return (T)(object)text;
		}
		if (type == typeof(Uri))
		{
			return Uri.TryCreate(text, UriKind.Absolute, out Uri uri) ? (T)(object)uri : default;
		}
		if (type.IsEnum)
		{
			return Enum.TryParse(type, text, ignoreCase: true, out object e) ? (T)e : default;
		}
		if (typeof(IConvertible).IsAssignableFrom(type))
		{
			return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
		if (Coder<T>.TryParse(text, out T parsed))
		{
			return parsed;
		}
		return JsonSerializer.Deserialize<T>(text);
	}
}

/// <summary>
/// A live view of one variable: its value and what the signed-in user may do with it.
/// </summary>
public class CloudVariableProxy
{
	private readonly List<Action<CloudVariableProxy>> _listeners = new List<Action<CloudVariableProxy>>();

	public VariablesManager Manager { get; }

	public (string ownerId, string path) Identity { get; }

	public string Value { get; private set; }

	/// <summary>
	/// Set once the value was read.
	/// </summary>
	public bool HasValidValue { get; private set; }

	/// <summary>
	/// Anyone may read the variables of the store.
	/// </summary>
	public bool PublicRead => true;

	/// <summary>
	/// Only the owner may write; nobody else.
	/// </summary>
	public bool PublicWrite => false;

	public bool PrivateWrite => Manager.IsOwnedLocally(Identity.ownerId);

	internal CloudVariableProxy(VariablesManager manager, string ownerId, string path)
	{
		Manager = manager;
		Identity = (ownerId, path);
	}

	public T ReadValue<T>() => CloudVariableHelper.Decode<T>(Value);

	/// <summary>
	/// Writes the value for its owner; the listeners hear of it when the write is stored.
	/// </summary>
	public Task SetValue<T>(T value) => Manager.Write(Identity.ownerId, Identity.path, value);

	internal void AddListener(Action<CloudVariableProxy> listener)
	{
		lock (_listeners)
		{
			_listeners.Add(listener);
		}
	}

	public void Unregister(Action<CloudVariableProxy> listener)
	{
		bool empty;
		lock (_listeners)
		{
			_listeners.Remove(listener);
			empty = _listeners.Count == 0;
		}
		if (empty)
		{
			Manager.RemoveProxy(this);
		}
	}

	internal void Update(string value)
	{
		Value = value;
		HasValidValue = true;
		Action<CloudVariableProxy>[] listeners;
		lock (_listeners)
		{
			listeners = _listeners.ToArray();
		}
		foreach (Action<CloudVariableProxy> listener in listeners)
		{
			listener(this);
		}
	}
}

public class VariablesManager
{
	private ILocalVariableAccessor _localAccessor;

	private readonly Dictionary<(string, string), CloudVariableProxy> _proxies = new Dictionary<(string, string), CloudVariableProxy>();

	public SkyFrostInterface Cloud { get; }

	public VariablesManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	public void SetLocalAccessor(ILocalVariableAccessor accessor)
	{
		_localAccessor = accessor;
	}

	private bool IsMachineOwned(string ownerId) => IdUtil.GetOwnerType(ownerId) == OwnerType.Machine && _localAccessor != null;

	/// <summary>
	/// The signed-in user's own variables, and this machine's.
	/// </summary>
	internal bool IsOwnedLocally(string ownerId) => IsMachineOwned(ownerId) || (ownerId != null && ownerId == Cloud.CurrentUserID);

	private static (string, string) Key(string ownerId, string path) => (ownerId?.ToLowerInvariant(), path?.ToLowerInvariant());

	private async Task<CloudVariable> ReadRaw(string ownerId, string path)
	{
		if (IsMachineOwned(ownerId))
		{
			return await _localAccessor.ReadLocalVariable(path, null).ConfigureAwait(false);
		}
		lock (Cloud.Store.Lock)
		{
			if (!Cloud.Store.Variables.TryGetValue(Key(ownerId, path), out var stored))
			{
				return null;
			}
			return new CloudVariable { VariableOwnerId = ownerId, Path = path, Value = stored.value, Timestamp = stored.timestamp };
		}
	}

	/// <summary>
	/// The variable's value; the type's default when it was never written.
	/// </summary>
	public async Task<CloudResult<T>> Read<T>(string ownerId, string path)
	{
		if (!CloudVariableHelper.IsValidPath(path) || IdUtil.GetOwnerType(ownerId) == OwnerType.INVALID)
		{
			return CloudResult<T>.Fail(HttpStatusCode.BadRequest, "Invalid variable: " + ownerId + " " + path);
		}
		CloudVariable variable = await ReadRaw(ownerId, path).ConfigureAwait(false);
		return CloudResult<T>.OK(CloudVariableHelper.Decode<T>(variable?.Value));
	}

	/// <summary>
	/// The signed-in user's own variable with the time it was written.
	/// </summary>
	public async Task<CloudResult<TimestampedCloudVariable<T>>> ReadOwnersWithTimestamp<T>(string path, Type type)
	{
		string owner = Cloud.CurrentUserID;
		if (owner == null)
		{
			return CloudResult<TimestampedCloudVariable<T>>.Unauthorized();
		}
		CloudVariable variable = await ReadRaw(owner, path).ConfigureAwait(false);
		if (variable == null)
		{
			return CloudResult<TimestampedCloudVariable<T>>.NotFound("Variable");
		}
		return CloudResult<TimestampedCloudVariable<T>>.OK(new TimestampedCloudVariable<T>
		{
			value = CloudVariableHelper.Decode<T>(variable.Value),
			timestamp = variable.Timestamp
		});
	}

	/// <summary>
	/// Writes a variable of the signed-in user.
	/// </summary>
	public Task<CloudResult> WriteOwners<T>(string path, T value, Type type)
	{
		string owner = Cloud.CurrentUserID;
		if (owner == null)
		{
			return Task.FromResult(CloudResult.Fail(HttpStatusCode.Unauthorized, "Not signed in"));
		}
		return Write(owner, path, value);
	}

	public async Task<CloudResult> Write<T>(string ownerId, string path, T value)
	{
		if (!CloudVariableHelper.IsValidPath(path))
		{
			return CloudResult.Fail(HttpStatusCode.BadRequest, "Invalid variable path: " + path);
		}
		if (!IsOwnedLocally(ownerId))
		{
			return CloudResult.Fail(HttpStatusCode.Forbidden, "Cannot write variables of " + ownerId);
		}
		string text = CloudVariableHelper.Encode(value);
		if (IsMachineOwned(ownerId))
		{
			await _localAccessor.WriteLocalVariable(new CloudVariable { VariableOwnerId = ownerId, Path = path, Value = text, Timestamp = DateTime.UtcNow }).ConfigureAwait(false);
		}
		else
		{
			lock (Cloud.Store.Lock)
			{
				Cloud.Store.Variables[Key(ownerId, path)] = (text, DateTime.UtcNow);
			}
		}
		CloudVariableProxy proxy;
		lock (_proxies)
		{
			_proxies.TryGetValue(Key(ownerId, path), out proxy);
		}
		proxy?.Update(text);
		return CloudResult.OK();
	}

	/// <summary>
	/// The proxy of the variable, shared by all listeners; it reads the value right away and
	/// tells the listeners when it arrives and whenever it is written.
	/// </summary>
	public CloudVariableProxy RegisterListener(string ownerId, string path, Action<CloudVariableProxy> listener)
	{
		CloudVariableProxy proxy;
		bool created = false;
		lock (_proxies)
		{
			if (!_proxies.TryGetValue(Key(ownerId, path), out proxy))
			{
				proxy = new CloudVariableProxy(this, ownerId, path);
				_proxies.Add(Key(ownerId, path), proxy);
				created = true;
			}
		}
		proxy.AddListener(listener);
		if (created)
		{
			Task.Run(async delegate
			{
				CloudVariable variable = await ReadRaw(ownerId, path).ConfigureAwait(false);
				proxy.Update(variable?.Value);
			});
		}
		return proxy;
	}

	internal void RemoveProxy(CloudVariableProxy proxy)
	{
		lock (_proxies)
		{
			_proxies.Remove(Key(proxy.Identity.ownerId, proxy.Identity.path));
		}
	}
}
