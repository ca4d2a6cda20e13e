/*
 * Declares facet presets: most only pair a template name with a version number for
 * TemplateFacetPreset, while TextFacetPreset builds its own UI. Its Build adds a child slot named
 * Text inside fixed padding, turns on auto-sizing in both directions with an unbounded range,
 * centers the text and colors it white. It then hands the Text to SetupText so each subclass
 * supplies its own content.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public class StreamingCameraFacetPreset : TemplateFacetPreset
{
	public override int Version => 2;

	protected override string TemplateName => "StreamingCamera";
}

public class StreamVideoFacetPreset : TemplateFacetPreset
{
	public override int Version => 1;

	protected override string TemplateName => "StreamVideo";
}

public class SyncStatusFacetPreset : TemplateFacetPreset
{
	public override int Version => 3;

	protected override string TemplateName => "SyncStatus";
}

public abstract class TextFacetPreset : FacetPreset
{
	protected override float2 DefaultSize => new float2(128f, 32f);

	protected override Elements.Core.float2 MinSize => new float2(64f, 16f);

	/// <summary>
	/// With no upper bound, MinSize of 64 by 16 is the only size limit.
	/// </summary>
	protected override Elements.Core.float2 MaxSize => Elements.Core.float2.MaxValue;

	/// <summary>
	/// oldVersion is not read here, so every build produces the same layout.
	/// </summary>
	protected override void Build(Facet facet, Slot root, int? oldVersion)
	{
		Text text = root.AddSlot("Text").AttachComponent<Text>();
		text.RectTransform.AddFixedPadding(8f);
		text.AutoSizeMin.Value = 0f;
		text.AutoSizeMax.Value = float.PositiveInfinity;
		text.HorizontalAutoSize.Value = true;
		text.VerticalAutoSize.Value = true;
		text.Align = Elements.Core.Alignment.MiddleCenter;
		text.Color.Value = colorX.White;
		// Called last, so subclass settings override the defaults set above.
		SetupText(text);
	}

	protected abstract void SetupText(Text text);
}

public class TimeFacetPreset : TemplateFacetPreset
{
	public override int Version => 2;

	protected override string TemplateName => "Time";
}

public class VersionNumberFacetPreset : TemplateFacetPreset
{
	public override int Version => 3;

	protected override string TemplateName => "VersionNumber";
}

public class VoiceFacetPreset : TemplateFacetPreset
{
	public override int Version => 3;

	protected override string TemplateName => "VoiceMode";
}

public class WorldCloseFacetPreset : TemplateFacetPreset
{
	public override int Version => 4;

	protected override string TemplateName => "LeaveWorld";
}
