using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A light on the slot: its kind, color, intensity, reach and shadows. The renderer gets the state
/// whenever a field changes; the range scales with the slot.
/// </summary>
[Category(new string[] { "Rendering" })]
public class Light : ChangeHandlingRenderableComponent, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ICustomInspector
{
	public readonly Sync<LightType> LightType;

	public readonly Sync<float> Intensity;

	public readonly Sync<colorX> Color;

	public readonly Sync<ShadowType> ShadowType;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> ShadowStrength;

	public readonly Sync<float> ShadowNearPlane;

	/// <summary>Shadow map resolution; 0 takes the renderer's own.</summary>
	public readonly Sync<int> ShadowMapResolution;

	public readonly Sync<float> ShadowBias;

	public readonly Sync<float> ShadowNormalBias;

	public readonly Sync<float> Range;

	[Range(0f, 180f, "0.0")]
	public readonly Sync<float> SpotAngle;

	public readonly AssetRef<ITexture> Cookie;

	protected override void OnAwake()
	{
		base.OnAwake();
		LightType.Value = Renderite.Shared.LightType.Point;
		Intensity.Value = 1f;
		Color.Value = colorX.White;
		ShadowStrength.Value = 1f;
		ShadowNearPlane.Value = 0.2f;
		ShadowBias.Value = 0.125f;
		ShadowNormalBias.Value = 0.396f;
		Range.Value = 10f;
		SpotAngle.Value = 60f;
	}

	protected override void RegisterChanged()
	{
		Render.Lights.RegisterChangedState(this);
	}

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		Render.Lights.RenderableAddedOrRemoved(this);
	}
}
