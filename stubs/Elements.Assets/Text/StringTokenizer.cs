// Part of the Elements.Assets replacement: splitting a rich text string into its plain text runs
// and the known tags around them (to measure the text a string shows, or find its tags).
using System.Collections;
using System.Collections.Generic;

namespace Elements.Assets
{
	/// <summary>
	/// A part of a source string, read as a string through Substring.
	/// </summary>
	public readonly struct StringSlice
	{
		public readonly string Source;

		public readonly int Start;

		public readonly int Length;

		public StringSlice(string source, int start, int length)
		{
			Source = source;
			Start = start;
			Length = length;
		}

		public string Substring => Source.Substring(Start, Length);

		public override string ToString() => Substring;
	}

	/// <summary>
	/// A tokenized string, holding its tokens in order; each token is a text run or a tag.
	/// </summary>
	public class StringToken : IEnumerable<StringToken>
	{
		internal readonly List<StringToken> Tokens = new List<StringToken>();

		/// <summary>
		/// The characters of plain text, tags left out.
		/// </summary>
		public int GetRawLength()
		{
			int length = 0;
			foreach (StringToken token in Tokens)
			{
				if (token is StringTextToken text)
				{
					length += text.Text.Length;
				}
			}
			return length;
		}

		public IEnumerator<StringToken> GetEnumerator() => Tokens.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class StringTextToken : StringToken
	{
		public readonly StringSlice Text;

		public StringTextToken(StringSlice text)
		{
			Text = text;
		}
	}

	/// <summary>
	/// &lt;tag&gt; or &lt;tag=value&gt;; Value is empty when the tag has none.
	/// </summary>
	public class StringOpeningTag : StringToken
	{
		public readonly StringSlice Tag;

		public readonly StringSlice Value;

		public StringOpeningTag(StringSlice tag, StringSlice value)
		{
			Tag = tag;
			Value = value;
		}
	}

	public class StringClosingTag : StringToken
	{
		public readonly StringSlice Tag;

		public StringClosingTag(StringSlice tag)
		{
			Tag = tag;
		}
	}

	public static class StringTokenizer
	{
		/// <summary>
		/// Splits the text into text runs and the tags whose names are in tags (matched as
		/// written); anything else between angle brackets stays text.
		/// </summary>
		public static StringToken Tokenize(string text, ICollection<string> tags)
		{
			StringToken root = new StringToken();
			int textStart = 0;
			int i = 0;
			while (i < text.Length)
			{
				int close = text[i] == '<' ? text.IndexOf('>', i + 1) : -1;
				StringToken tag = close < 0 ? null : ReadTag(text, i + 1, close, tags);
				if (tag == null)
				{
					i++;
					continue;
				}
				if (i > textStart)
				{
					root.Tokens.Add(new StringTextToken(new StringSlice(text, textStart, i - textStart)));
				}
				root.Tokens.Add(tag);
				i = textStart = close + 1;
			}
			if (text.Length > textStart)
			{
				root.Tokens.Add(new StringTextToken(new StringSlice(text, textStart, text.Length - textStart)));
			}
			return root;
		}

		private static StringToken ReadTag(string text, int start, int end, ICollection<string> tags)
		{
			bool closing = start < end && text[start] == '/';
			int nameStart = closing ? start + 1 : start;
			int nameEnd = nameStart;
			while (nameEnd < end && text[nameEnd] != '=' && text[nameEnd] != ' ')
			{
				nameEnd++;
			}
			StringSlice name = new StringSlice(text, nameStart, nameEnd - nameStart);
			if (name.Length == 0 || !tags.Contains(name.Substring))
			{
				return null;
			}
			if (closing)
			{
				return nameEnd == end ? new StringClosingTag(name) : null;
			}
			int valueStart = nameEnd < end ? nameEnd + 1 : end;
			return new StringOpeningTag(name, new StringSlice(text, valueStart, end - valueStart));
		}
	}
}
