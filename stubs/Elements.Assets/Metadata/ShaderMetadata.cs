// Replacement for Elements.Assets' ShaderMetadata: the keyword groups a shader is built in variants of, and its source file.
using System.Collections.Generic;

namespace Elements.Assets
{
	/// <summary>The file a shader was made from.</summary>
	public class ShaderSourceFile
	{
		public string FileName { get; set; }
	}

	public class ShaderMetadata : IAssetMetadata
	{
		public string AssetIdentifier { get; set; }

		public ShaderSourceFile SourceFile { get; set; } = new ShaderSourceFile();

		/// <summary>Groups of keywords of which one at a time is on ("_" first in a group means none may be on).</summary>
		public List<List<string>> VariantGroups { get; set; } = new List<List<string>>();

		/// <summary>The bit of a keyword: its place among every keyword of the groups ("_" not counted), or -1.</summary>
		public int GetKeywordIndex(string keyword)
		{
			int index = 0;
			foreach (List<string> group in VariantGroups)
			{
				foreach (string name in group)
				{
					if (name == "_")
					{
						continue;
					}
					if (name == keyword)
					{
						return index;
					}
					index++;
				}
			}
			return -1;
		}
	}
}
