// Replacement for Elements.Assets' string render nodes (StringNode, StringContainerNode, CharSubstitutionNode and the rich text nodes): a string parsed into runs of text, line breaks, sprites and formatting that nests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Elements.Core;

namespace Elements.Assets
{
	/// <summary>The formatting in force at a point of a string.</summary>
	internal struct TextStyle
	{
		public bool hasColor;
		public colorX color;
		public float alpha;
		public bool absoluteSize;
		/// <summary>The size in text units when absolute, else a factor of the text's size.</summary>
		public float size;
		public float lineHeight;
		public bool bold;
		public bool italic;
		public bool underline;
		public bool strikethrough;
		public bool noBreak;
		/// <summary>Every character is shown as this one when it is not 0.</summary>
		public char substitute;

		public static TextStyle Default => new TextStyle { alpha = 1f, size = 1f, lineHeight = 1f };
	}

	/// <summary>A part of a string render tree; SourceIndex is where it starts in the string.</summary>
	public abstract class StringNode
	{
		public StringContainerNode Parent { get; }

		public int SourceIndex { get; }

		protected StringNode(int sourceIndex, StringContainerNode parent)
		{
			SourceIndex = sourceIndex;
			Parent = parent;
		}

		internal abstract void Shape(TextShaper shaper);
	}

	/// <summary>A node holding other nodes; formatting nodes change the style of what they hold.</summary>
	public class StringContainerNode : StringNode
	{
		public readonly List<StringNode> Nodes = new List<StringNode>();

		public StringContainerNode(int sourceIndex, StringContainerNode parent)
			: base(sourceIndex, parent)
		{
		}

		internal virtual void ApplyStyle(ref TextStyle style)
		{
		}

		internal override void Shape(TextShaper shaper)
		{
			TextStyle saved = shaper.Style;
			ApplyStyle(ref shaper.Style);
			foreach (StringNode node in Nodes)
			{
				node.Shape(shaper);
			}
			shaper.Style = saved;
		}
	}

	/// <summary>Shows every character it holds as one character (masked passwords).</summary>
	public class CharSubstitutionNode : StringContainerNode
	{
		public readonly char Substitute;

		public CharSubstitutionNode(char substitute, int sourceIndex, StringContainerNode parent)
			: base(sourceIndex, parent)
		{
			Substitute = substitute;
		}

		internal override void ApplyStyle(ref TextStyle style)
		{
			style.substitute = Substitute;
		}
	}

	/// <summary>A rich text tag (&lt;b&gt;, &lt;color=#f00&gt;, &lt;size=50%&gt; ...) and what it holds.</summary>
	public class FormatNode : StringContainerNode
	{
		private static readonly string[] _tags = { "b", "i", "u", "s", "color", "size", "alpha", "line-height", "nobr" };

		private static Dictionary<string, colorX> _namedColors;

		public readonly string Tag;

		public readonly string Value;

		public FormatNode(string tag, string value, int sourceIndex, StringContainerNode parent)
			: base(sourceIndex, parent)
		{
			Tag = tag;
			Value = value;
		}

		public static bool IsFormatTag(string tag) => Array.IndexOf(_tags, tag) >= 0;

		internal override void ApplyStyle(ref TextStyle style)
		{
			switch (Tag)
			{
				case "b":
					style.bold = true;
					break;
				case "i":
					style.italic = true;
					break;
				case "u":
					style.underline = true;
					break;
				case "s":
					style.strikethrough = true;
					break;
				case "nobr":
					style.noBreak = true;
					break;
				case "color":
					if (TryParseColor(Value, out colorX color))
					{
						style.hasColor = true;
						style.color = color;
					}
					break;
				case "alpha":
					if (TryParseAlpha(Value, out float alpha))
					{
						style.alpha = alpha;
					}
					break;
				case "size":
					if (TryParseAmount(Value, out float size, out bool percent))
					{
						if (percent)
						{
							style.size *= size;
						}
						else
						{
							style.absoluteSize = true;
							style.size = size;
						}
					}
					break;
				case "line-height":
					if (TryParseAmount(Value, out float lineHeight, out _))
					{
						style.lineHeight = lineHeight;
					}
					break;
			}
		}

		/// <summary>A number, or a percentage (given as a fraction).</summary>
		private static bool TryParseAmount(string value, out float amount, out bool percent)
		{
			value = value?.Trim().Trim('"') ?? "";
			percent = value.EndsWith("%");
			if (percent)
			{
				value = value.Substring(0, value.Length - 1);
			}
			if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out amount))
			{
				return false;
			}
			if (percent)
			{
				amount /= 100f;
			}
			return true;
		}

		/// <summary>#RGB, #RGBA, #RRGGBB, #RRGGBBAA, a registered colour constant, or the name of one of colorX's colors.</summary>
		private static bool TryParseColor(string value, out colorX color)
		{
			value = value?.Trim().Trim('"') ?? "";
			color = default;
			if (value.StartsWith("#"))
			{
				colorX invalid = new colorX(float.NaN, float.NaN, float.NaN, float.NaN);
				color = colorX.FromHexCode(value, invalid);
				return !float.IsNaN(color.r);
			}
			if (StringColorNode.TryGetColorConstant(value, out color))
			{
				return true;
			}
			if (_namedColors == null)
			{
				Dictionary<string, colorX> named = new Dictionary<string, colorX>(StringComparer.InvariantCultureIgnoreCase);
				foreach (FieldInfo field in typeof(colorX).GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					if (field.FieldType == typeof(colorX))
					{
						named[field.Name] = (colorX)field.GetValue(null);
					}
				}
				_namedColors = named;
			}
			return _namedColors.TryGetValue(value, out color);
		}

		/// <summary>#AA (hex) or a fraction 0..1.</summary>
		private static bool TryParseAlpha(string value, out float alpha)
		{
			value = value?.Trim().Trim('"') ?? "";
			if (value.StartsWith("#") && int.TryParse(value.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int hex))
			{
				alpha = value.Length <= 2 ? hex * 17 / 255f : MathX.Clamp01(hex / 255f);
				return true;
			}
			return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out alpha);
		}
	}

	/// <summary>A run of characters of the string.</summary>
	public class TextNode : StringNode
	{
		public readonly string Text;

		public TextNode(string text, int sourceIndex, StringContainerNode parent)
			: base(sourceIndex, parent)
		{
			Text = text;
		}

		internal override void Shape(TextShaper shaper)
		{
			for (int i = 0; i < Text.Length; i++)
			{
				int index = SourceIndex + i;
				char c = Text[i];
				if (c == '\r')
				{
					continue;
				}
				if (c == '\n')
				{
					shaper.AddLineBreak(index);
					continue;
				}
				uint codepoint = c;
				int length = 1;
				if (char.IsHighSurrogate(c) && i + 1 < Text.Length && char.IsLowSurrogate(Text[i + 1]))
				{
					codepoint = (uint)char.ConvertToUtf32(c, Text[i + 1]);
					length = 2;
					i++;
				}
				shaper.AddCharacter(codepoint, index, length);
			}
		}
	}

	/// <summary>A forced line break (&lt;br&gt;).</summary>
	public class LineBreakNode : StringNode
	{
		public LineBreakNode(int sourceIndex, StringContainerNode parent)
			: base(sourceIndex, parent)
		{
		}

		internal override void Shape(TextShaper shaper) => shaper.AddLineBreak(SourceIndex);
	}

	/// <summary>A glyph picked by its name (&lt;sprite name=x&gt;).</summary>
	public class SpriteNode : StringNode
	{
		public readonly string Name;

		public SpriteNode(string name, int sourceIndex, StringContainerNode parent)
			: base(sourceIndex, parent)
		{
			Name = name;
		}

		internal override void Shape(TextShaper shaper) => shaper.AddNamedGlyph(Name, SourceIndex);
	}

	/// <summary>Parses a string, with or without rich text tags, into nodes.</summary>
	internal static class RichTextParser
	{
		public static void Parse(string text, StringContainerNode root, bool richText)
		{
			if (!richText)
			{
				if (text.Length > 0)
				{
					root.Nodes.Add(new TextNode(text, 0, root));
				}
				return;
			}
			StringContainerNode current = root;
			int textStart = 0;
			int i = 0;
			while (i < text.Length)
			{
				if (text[i] != '<')
				{
					i++;
					continue;
				}
				int close = text.IndexOf('>', i + 1);
				if (close < 0)
				{
					break;
				}
				string tag = text.Substring(i + 1, close - i - 1);
				int next = close + 1;
				StringNode node = null;
				StringContainerNode newCurrent = current;
				if (tag.StartsWith("/"))
				{
					string name = tag.Substring(1).Trim().ToLowerInvariant();
					for (StringContainerNode open = current; open != null && open != root; open = open.Parent)
					{
						if (open is FormatNode format && format.Tag == name)
						{
							newCurrent = open.Parent;
							break;
						}
					}
					if (newCurrent == current)
					{
						i++;
						continue;
					}
				}
				else
				{
					SplitTag(tag, out string name, out string value);
					if (name == "br")
					{
						node = new LineBreakNode(i, current);
					}
					else if (name == "sprite")
					{
						string spriteName = value ?? Attribute(tag, "name");
						if (spriteName == null)
						{
							i++;
							continue;
						}
						node = new SpriteNode(spriteName, i, current);
					}
					else if (name == "noparse")
					{
						int end = text.IndexOf("</noparse>", next, StringComparison.OrdinalIgnoreCase);
						Flush(text, textStart, i, current);
						int contentEnd = end < 0 ? text.Length : end;
						if (contentEnd > next)
						{
							current.Nodes.Add(new TextNode(text.Substring(next, contentEnd - next), next, current));
						}
						i = textStart = end < 0 ? text.Length : end + "</noparse>".Length;
						continue;
					}
					else if (FormatNode.IsFormatTag(name))
					{
						FormatNode format = new FormatNode(name, value, i, current);
						node = format;
						newCurrent = format;
					}
					else
					{
						i++;
						continue;
					}
				}
				Flush(text, textStart, i, current);
				if (node != null)
				{
					current.Nodes.Add(node);
				}
				current = newCurrent;
				i = textStart = next;
			}
			Flush(text, textStart, text.Length, current);
		}

		private static void Flush(string text, int start, int end, StringContainerNode container)
		{
			if (end > start)
			{
				container.Nodes.Add(new TextNode(text.Substring(start, end - start), start, container));
			}
		}

		/// <summary>"name=value" or "name attr=value": the lower-case name and the value after '=' (if right after the name).</summary>
		private static void SplitTag(string tag, out string name, out string value)
		{
			tag = tag.Trim();
			int equals = tag.IndexOf('=');
			int space = tag.IndexOf(' ');
			if (equals >= 0 && (space < 0 || equals < space))
			{
				name = tag.Substring(0, equals).Trim().ToLowerInvariant();
				value = tag.Substring(equals + 1).Trim().Trim('"');
				return;
			}
			name = (space < 0 ? tag : tag.Substring(0, space)).ToLowerInvariant();
			value = null;
		}

		/// <summary>The value of attr=value (quoted or not) inside a tag, or null.</summary>
		private static string Attribute(string tag, string attribute)
		{
			int index = tag.IndexOf(attribute + "=", StringComparison.OrdinalIgnoreCase);
			if (index < 0)
			{
				return null;
			}
			string rest = tag.Substring(index + attribute.Length + 1).Trim();
			if (rest.StartsWith("\""))
			{
				int end = rest.IndexOf('"', 1);
				return end < 0 ? rest.Substring(1) : rest.Substring(1, end - 1);
			}
			int stop = rest.IndexOf(' ');
			return stop < 0 ? rest : rest.Substring(0, stop);
		}
	}
}
