/*
 * Holds stored settings as a tree of nested SyncDictionaries and resolves dotted paths into it. A
 * path is split at its first dot outside double quotes: the part before names a key in the current
 * dictionary, and the rest is resolved recursively inside that key's dictionary value. TryGetValue
 * builds on this lookup to return typed values, logging a warning when a value is missing or
 * mistyped. TrySetFromVariable reads from the engine's local database instead of the tree.
 */
using Elements.Core;
using FenrefenEngine.Store;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
[OldTypeName("FenrefenEngine.SettingsManager", null)]
public class LegacySettingsData : Component
{
	// Root of the tree: each key maps either to a leaf value or to a nested dictionary of further
	// settings.
	protected readonly SyncDictionary<string, SyncVar> _settings;

	public SyncVar GetSetting(string path)
	{
		SyncVar setting = GetSetting(path, _settings);
		if (setting == null)
		{
			UniLog.Warning("Could not find legacy setting: " + path);
		}
		return setting;
	}

	// The path is read as a local database variable, not from _settings. onFound runs only when
	// the variable has a value; otherwise a warning is logged and nothing is called.
	public async Task TrySetFromVariable<T>(string path, Action<T> onFound)
	{
		LocalDB.VariableResult<T> variable = await base.Engine.LocalDB.TryReadVariableAsync<T>(path);
		if (variable.hasValue)
		{
			onFound((T)variable.value);
		}
		else
		{
			UniLog.Warning("Failed to read local variable setting " + path + " of type " + typeof(T).Name);
		}
	}

	// On failure, whether the path is missing or its value can't be read as T, value is default(T)
	// and the result is false. Both cases log a warning.
	public bool TryGetValue<T>(string path, out T value)
	{
		SyncVar setting = GetSetting(path);
		if (setting == null)
		{
			value = default(T);
			return false;
		}
		if (!setting.TryGetValue<T>(out value))
		{
			UniLog.Warning($"Failed to extract value of type {typeof(T)} from setting {path}. Actual type: {setting.ElementType.GetNiceName("<", ">", "+")}");
			value = default(T);
			return false;
		}
		return true;
	}

	// Dots inside double quotes do not split, so a key may contain dots. For the path "a.b".c, the
	// dot at index 2 is quoted and the dot at index 5 is returned, which gives the key "a.b" with
	// its quote marks kept. Returns -1 when no unquoted dot exists.
	private static int GetPathSeparatorIndex(string path)
	{
		bool inQuotes = false;
		for (int i = 0; i < path.Length; i++)
		{
			switch (path[i])
			{
			case '"':
				inQuotes = !inQuotes;
				break;
			case '.':
				if (!inQuotes)
				{
					return i;
				}
				break;
			}
		}
		return -1;
	}

	// Returns null when the key is missing, when its value is null, or when a segment before the
	// last is not a dictionary.
	private SyncVar GetSetting(string path, SyncDictionary<string, SyncVar> root)
	{
		string key;
		int separatorIndex = GetPathSeparatorIndex(path);
		if (separatorIndex >= 0)
		{
			key = path.Substring(0, separatorIndex);
			path = path.Substring(separatorIndex + 1);
		}
		else
		{
			key = path;
			path = null;
		}
		if (!root.TryGetElement(key, out var element))
		{
			return null;
		}
		if (element == null)
		{
			return null;
		}
		if (path == null)
		{
			return element;
		}
		SyncDictionary<string, SyncVar> syncDictionary = element.AsDictionary<string, SyncVar>();
		if (syncDictionary == null)
		{
			return null;
		}
		return GetSetting(path, syncDictionary);
	}
}
