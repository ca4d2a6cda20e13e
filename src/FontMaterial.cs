using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The old material of text, kept so that old saves load: it draws like a text material with its
/// tint and outline, and <see cref="UpgradeMaterial"/> puts a text material in its place.
/// </summary>
[Category(new string[] { "Assets/Materials/Legacy" })]
public class FontMaterial : TextUnlitMaterial
{
	/// <summary>
	/// A text material on the same slot with this one's settings.
	/// </summary>
	public TextUnlitMaterial UpgradeMaterial()
	{
		TextUnlitMaterial material = Slot.AttachComponent<TextUnlitMaterial>();
		material.CopyValues(this, (ISyncMember from, ISyncMember to) => to.CopyValues(from), allowTypeMismatch: true);
		return material;
	}
}
