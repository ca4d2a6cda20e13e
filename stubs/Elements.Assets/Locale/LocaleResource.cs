// Replacement for Elements.Assets' LocaleResource: locale messages loaded from JSON files, one locale over another, formatted with named arguments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Elements.Assets
{
	/// <summary>
	/// Messages by key, from locale files of the form
	/// {"localeCode": "en", "authors": ["..."], "messages": {"Key": "Text with {name}"}}.
	/// A file loaded later only adds the keys the earlier ones lack, so loading from the most to the
	/// least specific locale makes each key come from the most specific one that has it.
	/// </summary>
	public class LocaleResource
	{
		private readonly Dictionary<string, (string message, string localeCode)> _messages = new Dictionary<string, (string, string)>();

		private readonly Dictionary<string, List<string>> _authors = new Dictionary<string, List<string>>();

		/// <summary>
		/// Each author with the locales they wrote.
		/// </summary>
		public IReadOnlyDictionary<string, List<string>> Authors => _authors;

		public int MessageCount => _messages.Count;

		/// <summary>
		/// The language of a locale code: "de" for "de-AT".
		/// </summary>
		public static string GetMainLanguage(string localeCode)
		{
			if (string.IsNullOrEmpty(localeCode))
			{
				return localeCode;
			}
			int dash = localeCode.IndexOfAny(new char[2] { '-', '_' });
			return dash < 0 ? localeCode : localeCode.Substring(0, dash);
		}

		public async Task LoadAdditively(string path)
		{
			LoadDataAdditively(await File.ReadAllTextAsync(path).ConfigureAwait(false), Path.GetFileNameWithoutExtension(path));
		}

		/// <summary>
		/// Adds the messages of a locale file's text; the file's own localeCode (else the given
		/// one) is noted as the locale of its keys.
		/// </summary>
		public void LoadDataAdditively(string json, string localeCode = null)
		{
			using JsonDocument document = JsonDocument.Parse(json, new JsonDocumentOptions
			{
				CommentHandling = JsonCommentHandling.Skip,
				AllowTrailingCommas = true
			});
			JsonElement root = document.RootElement;
			if (root.TryGetProperty("localeCode", out JsonElement code) && code.ValueKind == JsonValueKind.String)
			{
				localeCode = code.GetString();
			}
			if (root.TryGetProperty("authors", out JsonElement authors) && authors.ValueKind == JsonValueKind.Array)
			{
				foreach (JsonElement author in authors.EnumerateArray())
				{
					string name = author.GetString();
					if (!_authors.TryGetValue(name, out List<string> locales))
					{
						locales = new List<string>();
						_authors.Add(name, locales);
					}
					if (!locales.Contains(localeCode))
					{
						locales.Add(localeCode);
					}
				}
			}
			if (root.TryGetProperty("messages", out JsonElement messages) && messages.ValueKind == JsonValueKind.Object)
			{
				foreach (JsonProperty message in messages.EnumerateObject())
				{
					if (message.Value.ValueKind == JsonValueKind.String && !_messages.ContainsKey(message.Name))
					{
						_messages.Add(message.Name, (message.Value.GetString(), localeCode));
					}
				}
			}
		}

		public bool HasKey(string key)
		{
			return _messages.ContainsKey(key);
		}

		/// <summary>
		/// The locale the key's message came from, or null when it is missing.
		/// </summary>
		public string GetKeyLocaleCode(string key)
		{
			return _messages.TryGetValue(key, out var entry) ? entry.localeCode : null;
		}

		/// <summary>
		/// The key's message with each {name} replaced by its argument ({{ and }} stand for braces),
		/// or null when the key is missing. A name without an argument stays as written.
		/// </summary>
		public string Format(string key, Dictionary<string, object> arguments)
		{
			if (key == null || !_messages.TryGetValue(key, out var entry))
			{
				return null;
			}
			string message = entry.message;
			if (message.IndexOf('{') < 0 && message.IndexOf('}') < 0)
			{
				return message;
			}
			StringBuilder result = new StringBuilder(message.Length);
			for (int i = 0; i < message.Length; i++)
			{
				char c = message[i];
				if ((c == '{' || c == '}') && i + 1 < message.Length && message[i + 1] == c)
				{
					result.Append(c);
					i++;
					continue;
				}
				int end = c == '{' ? message.IndexOf('}', i + 1) : -1;
				if (end < 0)
				{
					result.Append(c);
					continue;
				}
				string name = message.Substring(i + 1, end - i - 1).Trim();
				if (arguments != null && arguments.TryGetValue(name, out object value))
				{
					result.Append(value);
				}
				else
				{
					result.Append(message, i, end - i + 1);
				}
				i = end;
			}
			return result.ToString();
		}
	}
}
