/*
 * Publishes a fixed colour palette as read-only outputs that other components can read. There is
 * one grayscale group (Neutrals) and four hue groups (Hero, Mid, Sub, Dark). Each entry is exposed
 * twice: as a hex string literal and as a colorX copied from RadiantUI_Constants. All outputs are
 * filled in OnStart, so readers see them from the component's start onward.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category("Utility")]
public class PlatformColorPalette : Component
{
	/// <summary>
	/// Four neutral shades, each as a hex string output and a colorX output.
	/// </summary>
	public class Grayscale : SyncObject
	{
		public readonly RawOutput<string> DarkHex;

		public readonly RawOutput<string> MidHex;

		public readonly RawOutput<string> MidLightHex;

		public readonly RawOutput<string> LightHex;

		public readonly RawOutput<colorX> Dark;

		public readonly RawOutput<colorX> Mid;

		public readonly RawOutput<colorX> MidLight;

		public readonly RawOutput<colorX> Light;
	}

	/// <summary>
	/// Six hues, each in hex string and colorX form. The same shape is reused for all four hue
	/// groups below.
	/// </summary>
	public class Colors : SyncObject
	{
		public readonly RawOutput<string> YellowHex;

		public readonly RawOutput<string> GreenHex;

		public readonly RawOutput<string> RedHex;

		public readonly RawOutput<string> PurpleHex;

		public readonly RawOutput<string> CyanHex;

		public readonly RawOutput<string> OrangeHex;

		public readonly RawOutput<colorX> Yellow;

		public readonly RawOutput<colorX> Green;

		public readonly RawOutput<colorX> Red;

		public readonly RawOutput<colorX> Purple;

		public readonly RawOutput<colorX> Cyan;

		public readonly RawOutput<colorX> Orange;
	}

	/// <summary>
	/// The single grayscale group, filled from RadiantUI_Constants.Neutrals.
	/// </summary>
	public readonly Grayscale Neutrals;

	/// <summary>
	/// Hue group filled from RadiantUI_Constants.Hero.
	/// </summary>
	public readonly Colors Hero;

	/// <summary>
	/// Hue group filled from RadiantUI_Constants.MidLight, not from a group named Mid.
	/// </summary>
	public readonly Colors Mid;

	/// <summary>
	/// Hue group filled from RadiantUI_Constants.Sub.
	/// </summary>
	public readonly Colors Sub;

	/// <summary>
	/// Hue group filled from RadiantUI_Constants.Dark.
	/// </summary>
	public readonly Colors Dark;

	protected override void OnStart()
	{
		base.OnStart();
		// The hex strings are literals typed here, not derived from the colorX constants assigned
		// below. Editing a colour means changing both the literal and the constant, or the two
		// outputs will disagree.
		Neutrals.DarkHex.Value = "#11151d";
		Neutrals.MidHex.Value = "#2b2f35";
		Neutrals.MidLightHex.Value = "#86888b";
		Neutrals.LightHex.Value = "#e1e1e0";
		Neutrals.Dark.Value = RadiantUI_Constants.Neutrals.DARK;
		Neutrals.Mid.Value = RadiantUI_Constants.Neutrals.MID;
		Neutrals.MidLight.Value = RadiantUI_Constants.Neutrals.MIDLIGHT;
		Neutrals.Light.Value = RadiantUI_Constants.Neutrals.LIGHT;
		Hero.YellowHex.Value = "#f8f770";
		Hero.GreenHex.Value = "#59eb5c";
		Hero.RedHex.Value = "#ff7676";
		Hero.PurpleHex.Value = "#ba64f2";
		Hero.CyanHex.Value = "#61d1fa";
		Hero.OrangeHex.Value = "#e69e50";
		Hero.Yellow.Value = RadiantUI_Constants.Hero.YELLOW;
		Hero.Green.Value = RadiantUI_Constants.Hero.GREEN;
		Hero.Red.Value = RadiantUI_Constants.Hero.RED;
		Hero.Purple.Value = RadiantUI_Constants.Hero.PURPLE;
		Hero.Cyan.Value = RadiantUI_Constants.Hero.CYAN;
		Hero.Orange.Value = RadiantUI_Constants.Hero.ORANGE;
		Mid.YellowHex.Value = "#a0a14e";
		Mid.GreenHex.Value = "#3f9e44";
		Mid.RedHex.Value = "#ae5458";
		Mid.PurpleHex.Value = "#824aab";
		Mid.CyanHex.Value = "#458fab";
		Mid.OrangeHex.Value = "#976c3d";
		// The Mid group is sourced from the MidLight constant set, so a rename or change there
		// affects Mid.
		Mid.Yellow.Value = RadiantUI_Constants.MidLight.YELLOW;
		Mid.Green.Value = RadiantUI_Constants.MidLight.GREEN;
		Mid.Red.Value = RadiantUI_Constants.MidLight.RED;
		Mid.Purple.Value = RadiantUI_Constants.MidLight.PURPLE;
		Mid.Cyan.Value = RadiantUI_Constants.MidLight.CYAN;
		Mid.Orange.Value = RadiantUI_Constants.MidLight.ORANGE;
		Sub.YellowHex.Value = "#484a2c";
		Sub.GreenHex.Value = "#24512c";
		Sub.RedHex.Value = "#5d323a";
		Sub.PurpleHex.Value = "#492f64";
		Sub.CyanHex.Value = "#284c5d";
		Sub.OrangeHex.Value = "#48392a";
		Sub.Yellow.Value = RadiantUI_Constants.Sub.YELLOW;
		Sub.Green.Value = RadiantUI_Constants.Sub.GREEN;
		Sub.Red.Value = RadiantUI_Constants.Sub.RED;
		Sub.Purple.Value = RadiantUI_Constants.Sub.PURPLE;
		Sub.Cyan.Value = RadiantUI_Constants.Sub.CYAN;
		Sub.Orange.Value = RadiantUI_Constants.Sub.ORANGE;
		Dark.YellowHex.Value = "#2b2e26";
		Dark.GreenHex.Value = "#192d24";
		Dark.RedHex.Value = "#1a1318";
		Dark.PurpleHex.Value = "#241e35";
		Dark.CyanHex.Value = "#1a2a36";
		Dark.OrangeHex.Value = "#292423";
		// The Dark group is the last group written in OnStart; a new group needs its own block of
		// assignments here.
		Dark.Yellow.Value = RadiantUI_Constants.Dark.YELLOW;
		Dark.Green.Value = RadiantUI_Constants.Dark.GREEN;
		Dark.Red.Value = RadiantUI_Constants.Dark.RED;
		Dark.Purple.Value = RadiantUI_Constants.Dark.PURPLE;
		Dark.Cyan.Value = RadiantUI_Constants.Dark.CYAN;
		Dark.Orange.Value = RadiantUI_Constants.Dark.ORANGE;
	}
}
