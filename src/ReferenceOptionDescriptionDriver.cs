/*
 * Drives a label, color and sprite from the option whose target matches the target of the relayed
 * reference. If no reference is linked, no option matches, or ForceDeselected is true,
 * DefaultOption's values are used instead. Each drive is written only when its link is valid.
 */
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Drivers" })]
public class ReferenceOptionDescriptionDriver<T> : Component where T : class, IWorldElement
{
	public class Option : SyncObject
	{
		public readonly SyncRef<T> ReferenceTarget;

		public readonly Sync<string> Label;

		public readonly Sync<colorX> Color;

		public readonly AssetRef<Sprite> Sprite;
	}

	public readonly RelayRef<SyncRef<T>> Reference;

	public readonly Sync<bool> ForceDeselected;

	public readonly FieldDrive<string> Label;

	public readonly FieldDrive<colorX> Color;

	public readonly RefDrive<IAssetProvider<Sprite>> Sprite;

	public readonly Option DefaultOption;

	public readonly SyncList<Option> Options;

	protected override void OnChanges()
	{
		Option option = null;
		if (Reference.Target != null)
		{
			T target = Reference.Target.Target;
			// When several options share a target, the first one wins. A null target matches an
			// option whose ReferenceTarget is also null.
			option = Options.FirstOrDefault((Option o) => !ForceDeselected.Value && o.ReferenceTarget.Target == target);
		}
		if (option == null)
		{
			option = DefaultOption;
		}
		if (Label.IsLinkValid)
		{
			Label.Target.Value = option.Label.Value;
		}
		if (Color.IsLinkValid)
		{
			Color.Target.Value = option.Color.Value;
		}
		if (Sprite.IsLinkValid)
		{
			Sprite.Target.Value = option.Sprite.Value;
		}
	}
}
