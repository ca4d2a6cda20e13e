// Replacement for Elements.Assets' SubtitleImporter: SubRip (.srt) and WebVTT (.vtt) subtitles read into a text track of an animation.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Elements.Assets
{
	public static class SubtitleImporter
	{
		/// <summary>
		/// Adds a text track for the node's property: each cue's text (its lines joined by new
		/// lines) from its start, an empty text from its end unless the next cue starts there. The
		/// animation lasts until the last cue ends. Cues without a "start --> end" line are skipped.
		/// </summary>
		public static void Import(Stream stream, AnimX animation, string node, string property)
		{
			DiscreteStringAnimationTrack track = animation.AddTrack<DiscreteStringAnimationTrack>();
			track.Node = node;
			track.Property = property;
			using StreamReader reader = new StreamReader(stream, Encoding.UTF8, true, 4096, leaveOpen: true);
			float lastEnd = 0f;
			float? start = null;
			float end = 0f;
			StringBuilder text = new StringBuilder();
			string line;
			do
			{
				line = reader.ReadLine();
				if (string.IsNullOrWhiteSpace(line))
				{
					if (start.HasValue)
					{
						if (start.Value > lastEnd)
						{
							track.InsertKeyFrame("", lastEnd);
						}
						track.InsertKeyFrame(text.ToString(), start.Value);
						lastEnd = Math.Max(lastEnd, end);
					}
					start = null;
					text.Clear();
					continue;
				}
				int arrow = line.IndexOf("-->", StringComparison.Ordinal);
				if (arrow >= 0)
				{
					string endPart = line.Substring(arrow + 3).Trim();
					int space = endPart.IndexOf(' ');
					start = ParseTime(line.Substring(0, arrow));
					end = ParseTime(space < 0 ? endPart : endPart.Substring(0, space));
				}
				else if (start.HasValue)
				{
					if (text.Length > 0)
					{
						text.Append('\n');
					}
					text.Append(line.Trim());
				}
			}
			while (line != null);
			if (track.KeyframeCount > 0)
			{
				track.InsertKeyFrame("", lastEnd);
			}
			animation.GlobalDuration = lastEnd;
		}

		/// <summary>"hh:mm:ss,fff", "hh:mm:ss.fff" or "mm:ss.fff", in seconds.</summary>
		private static float ParseTime(string value)
		{
			string[] parts = value.Trim().Replace(',', '.').Split(':');
			double seconds = 0;
			foreach (string part in parts)
			{
				seconds = seconds * 60 + double.Parse(part, CultureInfo.InvariantCulture);
			}
			return (float)seconds;
		}
	}
}
