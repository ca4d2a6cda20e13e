/*
 * Holds the palette and styling helpers for the Radiant UI look. Nested classes hold hex strings
 * plus colorX values parsed from them in sRGB. The top-level properties map roles such as button,
 * text, tab and heading onto those entries. The Setup methods copy these roles into a UIBuilder's
 * style, and the Get methods return sprites and a texture stored as world-shared components under
 * string keys, so callers in one world reuse the same assets.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

public static class RadiantUI_Constants
{
	/// <summary>
	/// Each colorX here is parsed from a literal that repeats its HEX constant, so both must be
	/// edited together.
	/// </summary>
	public static class Neutrals
	{
		public const string DARK_HEX = "#11151d";

		public const string MID_HEX = "#2b2f35";

		public const string DARKLIGHT_HEX = "#4a4a4d";

		public const string MIDLIGHT_HEX = "#86888b";

		public const string LIGHT_HEX = "#e1e1e0";

		public const string DISABLED_HEX = "#4d4d4d";

		public static readonly colorX DARK = colorX.FromHexCode("#11151d", default(colorX), ColorProfile.sRGB);

		public static readonly colorX MID = colorX.FromHexCode("#2b2f35", default(colorX), ColorProfile.sRGB);

		public static readonly colorX DARKLIGHT = colorX.FromHexCode("#4a4a4d", default(colorX), ColorProfile.sRGB);

		public static readonly colorX MIDLIGHT = colorX.FromHexCode("#86888b", default(colorX), ColorProfile.sRGB);

		public static readonly colorX LIGHT = colorX.FromHexCode("#e1e1e0", default(colorX), ColorProfile.sRGB);

		public static readonly colorX DISABLED = colorX.FromHexCode("#4d4d4d", default(colorX), ColorProfile.sRGB);
	}

	/// <summary>
	/// Hero, MidLight, DarkLight, Sub and Dark each define the same six hue names, so switching
	/// tiers means changing only the class name; the role properties below draw on Neutrals, Hero,
	/// Sub and Dark.
	/// </summary>
	public static class Hero
	{
		public const string YELLOW_HEX = "#f8f770";

		public const string GREEN_HEX = "#59eb5c";

		public const string RED_HEX = "#ff7676";

		public const string PURPLE_HEX = "#ba64f2";

		public const string CYAN_HEX = "#61d1fa";

		public const string ORANGE_HEX = "#e69e50";

		public static readonly colorX YELLOW = colorX.FromHexCode("#f8f770", default(colorX), ColorProfile.sRGB);

		public static readonly colorX GREEN = colorX.FromHexCode("#59eb5c", default(colorX), ColorProfile.sRGB);

		public static readonly colorX RED = colorX.FromHexCode("#ff7676", default(colorX), ColorProfile.sRGB);

		public static readonly colorX PURPLE = colorX.FromHexCode("#ba64f2", default(colorX), ColorProfile.sRGB);

		public static readonly colorX CYAN = colorX.FromHexCode("#61d1fa", default(colorX), ColorProfile.sRGB);

		public static readonly colorX ORANGE = colorX.FromHexCode("#e69e50", default(colorX), ColorProfile.sRGB);
	}

	public static class MidLight
	{
		public const string YELLOW_HEX = "#a0a14e";

		public const string GREEN_HEX = "#3f9e44";

		public const string RED_HEX = "#ae5458";

		public const string PURPLE_HEX = "#824aab";

		public const string CYAN_HEX = "#458fab";

		public const string ORANGE_HEX = "#976c3d";

		public static readonly colorX YELLOW = colorX.FromHexCode("#a0a14e", default(colorX), ColorProfile.sRGB);

		public static readonly colorX GREEN = colorX.FromHexCode("#3f9e44", default(colorX), ColorProfile.sRGB);

		public static readonly colorX RED = colorX.FromHexCode("#ae5458", default(colorX), ColorProfile.sRGB);

		public static readonly colorX PURPLE = colorX.FromHexCode("#824aab", default(colorX), ColorProfile.sRGB);

		public static readonly colorX CYAN = colorX.FromHexCode("#458fab", default(colorX), ColorProfile.sRGB);

		public static readonly colorX ORANGE = colorX.FromHexCode("#976c3d", default(colorX), ColorProfile.sRGB);
	}

	public static class DarkLight
	{
		public const string YELLOW_HEX = "#62644a";

		public const string GREEN_HEX = "#3f6a47";

		public const string RED_HEX = "#765258";

		public const string PURPLE_HEX = "#664e7e";

		public const string CYAN_HEX = "#456776";

		public const string ORANGE_HEX = "#625548";

		public static readonly colorX YELLOW = colorX.FromHexCode("#62644a", default(colorX), ColorProfile.sRGB);

		public static readonly colorX GREEN = colorX.FromHexCode("#3f6a47", default(colorX), ColorProfile.sRGB);

		public static readonly colorX RED = colorX.FromHexCode("#765258", default(colorX), ColorProfile.sRGB);

		public static readonly colorX PURPLE = colorX.FromHexCode("#664e7e", default(colorX), ColorProfile.sRGB);

		public static readonly colorX CYAN = colorX.FromHexCode("#456776", default(colorX), ColorProfile.sRGB);

		public static readonly colorX ORANGE = colorX.FromHexCode("#625548", default(colorX), ColorProfile.sRGB);
	}

	public static class Sub
	{
		public const string YELLOW_HEX = "#484a2c";

		public const string GREEN_HEX = "#24512c";

		public const string RED_HEX = "#5d323a";

		public const string PURPLE_HEX = "#492f64";

		public const string CYAN_HEX = "#284c5d";

		public const string ORANGE_HEX = "#48392a";

		public static readonly colorX YELLOW = colorX.FromHexCode("#484a2c", default(colorX), ColorProfile.sRGB);

		public static readonly colorX GREEN = colorX.FromHexCode("#24512c", default(colorX), ColorProfile.sRGB);

		public static readonly colorX RED = colorX.FromHexCode("#5d323a", default(colorX), ColorProfile.sRGB);

		public static readonly colorX PURPLE = colorX.FromHexCode("#492f64", default(colorX), ColorProfile.sRGB);

		public static readonly colorX CYAN = colorX.FromHexCode("#284c5d", default(colorX), ColorProfile.sRGB);

		public static readonly colorX ORANGE = colorX.FromHexCode("#48392a", default(colorX), ColorProfile.sRGB);
	}

	public static class Dark
	{
		public const string YELLOW_HEX = "#2b2e26";

		public const string GREEN_HEX = "#192d24";

		public const string RED_HEX = "#1a1318";

		public const string PURPLE_HEX = "#241e35";

		public const string CYAN_HEX = "#1a2a36";

		public const string ORANGE_HEX = "#292423";

		public static readonly colorX YELLOW = colorX.FromHexCode("#2b2e26", default(colorX), ColorProfile.sRGB);

		public static readonly colorX GREEN = colorX.FromHexCode("#192d24", default(colorX), ColorProfile.sRGB);

		public static readonly colorX RED = colorX.FromHexCode("#1a1318", default(colorX), ColorProfile.sRGB);

		public static readonly colorX PURPLE = colorX.FromHexCode("#241e35", default(colorX), ColorProfile.sRGB);

		public static readonly colorX CYAN = colorX.FromHexCode("#1a2a36", default(colorX), ColorProfile.sRGB);

		public static readonly colorX ORANGE = colorX.FromHexCode("#292423", default(colorX), ColorProfile.sRGB);
	}

	/// <summary>
	/// Same strings as the shared-component keys in GetLineGridCellTransparentTexture and
	/// GetLineGridCellTransparentSprite, which pass literals rather than these constants.
	/// </summary>
	public const string LINE_GRID_CELL_TRANSPARENT = "LineGridCell_Transparent";

	public const string LINE_GRID_CELL_TRANSPARENT_OUTLINE = "LineGridCell_Transparent_Outline";

	/// <summary>
	/// Matches the 32-unit square given to the RoundRect in GetLineGridCellTransparentSprite.
	/// </summary>
	public const float GRID_CELL_SIZE = 32f;

	public const float GRID_PADDING = 8f;

	/// <summary>
	/// Same value as the weight the GetTinted methods write inline; they do not read this constant.
	/// </summary>
	public const float BLEND_FACTOR = 0.1f;

	/// <summary>
	/// Blends BUTTON_COLOR a tenth of the way toward tint per channel: a base channel of 0.2 and a
	/// tint channel of 1.0 give 0.2 + (1.0 - 0.2) * 0.1 = 0.28. Being unclamped makes no difference
	/// at 0.1, which already lies between 0 and 1.
	/// </summary>
	public static colorX GetTintedButton(colorX tint)
	{
		// Copied into locals because LerpUnclamped takes ref arguments, which properties cannot
		// supply.
		colorX baseColor = BUTTON_COLOR;
		return MathX.LerpUnclamped(ref baseColor, ref tint, 0.1f);
	}

	/// <summary>
	/// Same ten percent blend as GetTintedButton, starting from TEXT_COLOR instead.
	/// </summary>
	public static colorX GetTintedText(colorX tint)
	{
		colorX baseColor = TEXT_COLOR;
		return MathX.LerpUnclamped(ref baseColor, ref tint, 0.1f);
	}

	/// <summary>
	/// Each role is a HEX string and colorX pair; the string repeats the palette literal instead of
	/// referencing its constant, so retargeting a role means changing both lines.
	/// </summary>
	public static string BACKGROUND_COLOR_HEX => "#11151d";

	public static colorX BG_COLOR => Neutrals.DARK;

	public static string TEXT_COLOR_HEX => "#e1e1e0";

	public static colorX TEXT_COLOR => Neutrals.LIGHT;

	public static string TAB_ACTIVE_BACKGROUND_COLOR_HEX => "#492f64";

	public static colorX TAB_ACTIVE_BACKGROUND_COLOR => Sub.PURPLE;

	public static string TAB_INACTIVE_BACKGROUND_COLOR_HEX => "#2b2f35";

	public static colorX TAB_INACTIVE_BACKGROUND_COLOR => Neutrals.MID;

	public static string BUTTON_COLOR_HEX => "#2b2f35";

	public static colorX BUTTON_COLOR => Neutrals.MID;

	public static string BUTTON_DISABLED_COLOR_HEX => "#11151d";

	public static colorX BUTTON_DISABLED_COLOR => Neutrals.DARK;

	public static string HIGHLIGHT_COLOR_HEX => "#492f64";

	public static colorX HIGHLIGHT_COLOR => Sub.PURPLE;

	public static string HEADING_HEX => "#ba64f2";

	public static colorX HEADING_COLOR => Hero.PURPLE;

	public static string LABEL_HEX => "#f8f770";

	public static colorX LABEL_COLOR => Hero.YELLOW;

	public static string HEADER_HEX => "#1a2a36";

	public static colorX HEADER => Dark.CYAN;

	public static string SLIDER_HEX => "#492f64";

	public static colorX SLIDER_COLOR => Sub.PURPLE;

	public static string DISABLED_HEX => "#4d4d4d";

	public static colorX DISABLED_COLOR => Neutrals.DISABLED;

	/// <summary>
	/// Labels show TEXT_COLOR normally, switch to LABEL_COLOR on highlight and HEADING_COLOR on
	/// press.
	/// </summary>
	public static void SetupLabelDriverColors(InteractionElement.ColorDriver colorDriver)
	{
		colorDriver.NormalColor.Value = TEXT_COLOR;
		colorDriver.HighlightColor.Value = LABEL_COLOR;
		colorDriver.PressColor.Value = HEADING_COLOR;
	}

	/// <summary>
	/// Padding is set here rather than in SetupBaseStyle, so callers using SetupBaseStyle alone
	/// keep whatever ButtonTextPadding the builder already had; extraPadding picks 4 over 2.
	/// </summary>
	public static void SetupDefaultStyle(UIBuilder ui, bool extraPadding = false)
	{
		SetupBaseStyle(ui);
		if (extraPadding)
		{
			ui.Style.ButtonTextPadding = 4f;
		}
		else
		{
			ui.Style.ButtonTextPadding = 2f;
		}
	}

	/// <summary>
	/// SetupButtonStyle needs ui.World to fetch the shared sprites.
	/// </summary>
	public static void SetupBaseStyle(UIBuilder ui)
	{
		ui.Style.TextColor = TEXT_COLOR;
		ui.Style.HighlightColor = LABEL_COLOR;
		ui.Style.SliderFillColor = SLIDER_COLOR;
		SetupButtonStyle(ui);
	}

	/// <summary>
	/// The delegate attaches and configures a borderless RoundRect on the shared component's slot.
	/// If the component under this key is not a SpriteProvider, the as cast yields null.
	/// </summary>
	public static SpriteProvider GetButtonSprite(World world)
	{
		return world.GetSharedComponentOrCreate("RadiantUI_ButtonSprite", delegate(SpriteProvider p)
		{
			RoundRect roundRect = p.Slot.AttachComponent<RoundRect>();
			roundRect.OutlineThickness.Value = 0f;
			roundRect.Sharpness.Value = 10f;
		}, 0) as SpriteProvider;
	}

	/// <summary>
	/// Differs from the button sprite only by its 1-unit outline, under its own key so both
	/// coexist.
	/// </summary>
	public static SpriteProvider GetOutlinedSprite(World world)
	{
		return world.GetSharedComponentOrCreate("RadiantUI_OutlinedSprite", delegate(SpriteProvider p)
		{
			RoundRect roundRect = p.Slot.AttachComponent<RoundRect>();
			roundRect.OutlineThickness.Value = 1f;
			roundRect.Sharpness.Value = 10f;
		}, 0) as SpriteProvider;
	}

	/// <summary>
	/// Text fields get a 1-unit outline with sharpness 5 against the 10 of the other sprites.
	/// </summary>
	public static SpriteProvider GetTextFieldSprite(World world)
	{
		return world.GetSharedComponentOrCreate("RadiantUI_TextFieldSprite", delegate(SpriteProvider p)
		{
			RoundRect roundRect = p.Slot.AttachComponent<RoundRect>();
			roundRect.OutlineThickness.Value = 1f;
			roundRect.Sharpness.Value = 5f;
		}, 1) as SpriteProvider;
	}

	/// <summary>
	/// Fill comes from ButtonColor while the sprite color stays white; disabled buttons use
	/// BUTTON_DISABLED_COLOR at 0.25 alpha.
	/// </summary>
	public static void SetupButtonStyle(UIBuilder ui)
	{
		ui.Style.ButtonColor = BUTTON_COLOR;
		ui.Style.ButtonSprite = GetButtonSprite(ui.World);
		ui.Style.TextFieldSprite = GetTextFieldSprite(ui.World);
		ui.Style.NineSliceSizing = NineSliceSizing.FixedSize;
		ui.Style.ButtonSpriteColor = colorX.White;
		ui.Style.DisabledColor = BUTTON_DISABLED_COLOR;
		ui.Style.DisabledAlpha = 0.25f;
	}

	/// <summary>
	/// Same as SetupDefaultStyle except for the bolder font; SetupBaseStyle never sets Font, so the
	/// font survives the call after it.
	/// </summary>
	public static void SetupEditorStyle(UIBuilder ui, bool extraPadding = false)
	{
		ui.Style.Font = ui.Canvas.World.GetBolderFont();
		SetupBaseStyle(ui);
		if (extraPadding)
		{
			ui.Style.ButtonTextPadding = 4f;
		}
		else
		{
			ui.Style.ButtonTextPadding = 2f;
		}
	}

	/// <summary>
	/// Anisotropically filtered texture of the official transparent line-grid pattern, which the
	/// grid sprite below reuses.
	/// </summary>
	public static StaticTexture2D GetLineGridCellTransparentTexture(World world)
	{
		return world.GetSharedComponentOrCreate("LineGridCell_Transparent", delegate(StaticTexture2D tex)
		{
			tex.URL.Value = OfficialAssets.Graphics.Patterns.LineGridCell_Transparent;
			tex.FilterMode.Value = TextureFilterMode.Anisotropic;
		}, 0) as StaticTexture2D;
	}

	/// <summary>
	/// Builds a 32-by-32 square-cornered outlined sprite whose unlit material draws the grid
	/// texture alpha-blended on both faces, depth-tested Less with depth writes, in the transparent
	/// queue.
	/// </summary>
	public static SpriteProvider GetLineGridCellTransparentSprite(World world)
	{
		return world.GetSharedComponentOrCreate("LineGridCell_Transparent_Outline", delegate(SpriteProvider p)
		{
			RoundRect roundRect = p.Slot.AttachComponent<RoundRect>();
			roundRect.Rect.Value = new Rect(0f, 0f, 32f, 32f);
			roundRect.OutlineThickness.Value = 1f;
			roundRect.Sharpness.Value = 0f;
			// This quarter-opacity white drives both _EmissionColor and _TintColor on the
			// material, so editing this one value changes both.
			TransparentTexture transparentTexture = p.Slot.AttachComponent<TransparentTexture>();
			transparentTexture.Color.Value = new colorX(1f, 1f, 1f, 0.25f);
			UnlitMaterial mat = p.SetupMaterial<UnlitMaterial>();
			transparentTexture.Color.DriveColorUserMat(mat, "_EmissionColor");
			transparentTexture.Color.DriveColorUserMat(mat, "_TintColor");
			mat.TintColor.Value = colorX.White;
			mat.BlendMode.Value = BlendMode.Alpha;
			mat.ZTest.Value = ZTest.Less;
			mat.ZWrite.Value = ZWrite.On;
			mat.RenderQueue.Value = RenderQueue.Transparent;
			mat.Sidedness.Value = Sidedness.Double;
			// Fetches or creates the grid texture in the same world, so every grid sprite there
			// references one texture component.
			mat.Texture.Value = GetLineGridCellTransparentTexture(world).GetReference<ITexture2D>();
		}, 0) as SpriteProvider;
	}
}
