/*
 * Drives a colorX field from a plain color plus a color profile. The profile comes from
 * SourceProfile when linked, and from DefaultProfile, initially sRGB, otherwise. With WriteBack
 * on, a write to the driven field is split into base color and profile and stored back into the
 * sources.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class ColorToColorX : Component
{
	public readonly RelayRef<IField<color>> SourceColor;

	public readonly RelayRef<IField<ColorProfile>> SourceProfile;

	public readonly Sync<ColorProfile> DefaultProfile;

	public readonly FieldDrive<colorX> Target;

	public readonly Sync<bool> WriteBack;

	protected override void OnAwake()
	{
		base.OnAwake();
		DefaultProfile.Value = ColorProfile.sRGB;
		Target.SetupValueSetHook(delegate(IField<colorX> field, colorX value)
		{
			if (WriteBack.Value && SourceColor.Target != null)
			{
				// A conflicting source element that allows only direct access is left untouched,
				// and the write goes nowhere.
				if (SourceColor.Target is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly)
				{
					return;
				}
				SourceColor.Target.Value = value.baseColor;
				if (SourceProfile.Target != null)
				{
					SourceProfile.Target.Value = value.profile;
				}
				else
				{
					DefaultProfile.Value = value.profile;
				}
				Target.Target.Value = value;
			}
		});
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && SourceColor.Target != null)
		{
			// A linked SourceProfile wins; otherwise DefaultProfile is used, and write-back
			// updates it when no SourceProfile is set.
			ColorProfile profile = SourceProfile.Target?.Value ?? DefaultProfile.Value;
			color color = SourceColor.Target.Value;
			Target.Target.Value = new colorX(color, profile);
		}
	}
}
