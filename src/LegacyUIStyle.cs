/*
 * Holds the three colors of a legacy UI style and computes the colors and materials that elements
 * use. GetColor picks a context color from the target's world focus and user parenting, using the
 * style's fields or, with a null style, fixed constants. It then blends an override over that
 * color. UpdateMaterial turns the result into rim-metallic material settings, and SetupUIMaterial
 * applies it with no style.
 */
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

[OldTypeHash(2279751573415010471L)]
[Category(new string[] { "Rendering/Visuals" })]
public partial class LegacyUIStyle : Component
{
	public readonly Sync<colorX> Color;

	public readonly Sync<colorX> UserParentedColor;

	public readonly Sync<colorX> PrivateColor;

	public static colorX BASE_COLOR => new colorX(0.1f, 1f, ColorProfile.Linear);

	public static colorX PARENTED_COLOR => new colorX(1f, 0.5f, 0f, 1f, ColorProfile.Linear);

	public static colorX PRIVATE_COLOR => new colorX(0.1f, 1f, 0.8f, 1f, ColorProfile.Linear);

	// The (byte) cast keeps the low 8 bits of the hash as the hue, so hues come in 256 steps; e.g.
	// a low byte of 51 gives hue 0.2. str must not be null.
	public static colorX NameTint(string str, float saturation = 0.15f)
	{
		return new ColorHSV((byte)str.GetHashCode() / 255f, saturation, 1f, 1f).ToRGB();
	}

	// Checks run in precedence order: partial migration, then blocked, then ignored, then online
	// status. text picks the MidLight variant instead of the Hero one, and for blocked MIDLIGHT
	// instead of DARKLIGHT.
	public static colorX GetStatusColor(Contact contact, ContactData status, Engine engine, bool text = false)
	{
		if (contact.IsPartiallyMigrated)
		{
			return RadiantUI_Constants.Sub.RED;
		}
		if (contact.ContactStatus == ContactStatus.Blocked)
		{
			if (!text)
			{
				return RadiantUI_Constants.Neutrals.DARKLIGHT;
			}
			return RadiantUI_Constants.Neutrals.MIDLIGHT;
		}
		if (contact.ContactStatus == ContactStatus.Ignored)
		{
			if (!text)
			{
				return RadiantUI_Constants.Hero.PURPLE;
			}
			return RadiantUI_Constants.MidLight.PURPLE;
		}
		// A null status gives a null switch value and lands in default.
		switch (status?.CurrentStatus.OnlineStatus)
		{
		case OnlineStatus.Sociable:
			if (!text)
			{
				return RadiantUI_Constants.Hero.CYAN;
			}
			return RadiantUI_Constants.MidLight.CYAN;
		case OnlineStatus.Online:
			if (!text)
			{
				return RadiantUI_Constants.Hero.GREEN;
			}
			return RadiantUI_Constants.MidLight.GREEN;
		case OnlineStatus.Away:
			if (!text)
			{
				return RadiantUI_Constants.Hero.ORANGE;
			}
			return RadiantUI_Constants.MidLight.ORANGE;
		case OnlineStatus.Busy:
			if (!text)
			{
				return RadiantUI_Constants.Hero.RED;
			}
			return RadiantUI_Constants.MidLight.RED;
		default:
			// A contact in a session world gets this color whether or not text is set.
			if (status != null && status.CurrentStatus.SessionType == UserSessionType.SessionWorld)
			{
				return RadiantUI_Constants.Sub.CYAN;
			}
			if (!text)
			{
				return RadiantUI_Constants.Neutrals.MID;
			}
			return RadiantUI_Constants.Neutrals.MIDLIGHT;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Color.Value = BASE_COLOR;
		UserParentedColor.Value = PARENTED_COLOR;
		PrivateColor.Value = PRIVATE_COLOR;
	}

	public static PBS_RimMetallic SetupUIMaterial(Slot slot, bool flat)
	{
		PBS_RimMetallic material = slot.AttachComponent<PBS_RimMetallic>();
		LegacyUIStyleExtensions.UpdateMaterial(null, material, slot, colorX.Clear, isEnabled: true, flat);
		return material;
	}
}
public static class LegacyUIStyleExtensions
{
	public static void UpdateMaterial(this LegacyUIStyle style, PBS_RimMetallic material, Slot target, colorX overrideColor, bool isEnabled, bool flat)
	{
		// A null material makes this a no-op; a null style is allowed because GetColor falls back
		// to constants.
		if (material == null)
		{
			return;
		}
		colorX color = style.GetColor(overrideColor, isEnabled, target);
		material.Transparent.Value = true;
		material.ForceZWrite.Value = flat;
		material.RimColor.Value = color;
		// flat turns on ZWrite and lowers rim power and smoothness: 0.7 and 0.1 against 3 and 0.8.
		material.RimPower.Value = (flat ? 0.7f : 3f);
		float3 rgb = color.rgb;
		material.AlbedoColor.Value = new colorX(in rgb, 0.8f, ColorProfile.Linear);
		material.Metallic.Value = 0.5f;
		material.Smoothness.Value = (flat ? 0.1f : 0.8f);
		material.OffsetFactor.Value = 1f;
		material.OffsetUnits.Value = 1f;
	}

	public static colorX GetColor(this LegacyUIStyle style, ILegacyUIElement element, Slot target)
	{
		return style.GetColor(element.OverrideColor, element.IsEnabled, target);
	}

	public static colorX GetColor(this LegacyUIStyle style, colorX overrideColor, bool isEnabled, Slot target)
	{
		// A disabled element is gray regardless of style and override, and target is not read.
		if (!isEnabled)
		{
			return colorX.Gray;
		}
		World world = target.World;
		// Overlay or private overlay focus uses PrivateColor. Otherwise a slot without an active
		// user root uses Color, and one under a user root uses UserParentedColor. Each of these
		// falls back to a constant or a lerp of constants when style is null.
		colorX contextColor = ((world.Focus == World.WorldFocus.PrivateOverlay || world.Focus == World.WorldFocus.Overlay) ? (style?.PrivateColor.Value ?? MathX.Lerp(RadiantUI_Constants.BG_COLOR, RadiantUI_Constants.HEADING_COLOR, 0.25f)) : ((target.ActiveUserRoot == null) ? (style?.Color.Value ?? RadiantUI_Constants.BG_COLOR) : (style?.UserParentedColor.Value ?? MathX.Lerp(RadiantUI_Constants.BG_COLOR, colorX.Yellow, 0.25f))));
		contextColor = colorX.AlphaBlend(overrideColor, contextColor);
		// Alpha is forced to 1 after blending, whatever the override's alpha.
		return contextColor.SetA(1f);
	}
}
