/*
 * Turns a component into a builder for a facet's canvas. Attaching it reuses an existing Facet,
 * keeping its size, or adds a new one at DefaultSize. It then resets the size constraints, clears
 * the canvas and calls Build on a fresh background slot. Loading data saved at an older type
 * version, or any load when ForceUpgrade is set, repeats this rebuild after the load and passes
 * the old version to Build.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

[InspectorHeader("Inspector.FacetPreset.Warning", 100)]
[Category(["Radiant UI/Facets"])]
public abstract class FacetPreset : Component
{
    protected abstract float2 DefaultSize { get; }

    public static colorX DEFAULT_BACKGROUND => new colorX(0.05f, 0.85f, ColorProfile.sRGB);

    /// <summary>
    /// By default the facet cannot shrink below its default size, and MaxSize leaves it unbounded.
    /// </summary>
    protected virtual float2 MinSize => DefaultSize;
    protected virtual float2 MaxSize => float2.MaxValue;
    protected virtual float2? AspectRatio => null;
    protected virtual bool ForceUpgrade => false;

    protected abstract void Build(Facet facet, Slot root, int? oldVersion);

    public Facet Facet => Slot.GetComponent<Facet>();

    protected override void OnAttach()
    {
        base.OnAttach();

        if (Facet is Facet facet)
        {
            var size = facet.CurrentSize;
            // Clears earlier content so the rebuild does not add a second set of children.
            facet.Canvas.Target.Slot.DestroyChildren();
            SetupFacetData(size);
        }
        else
        {
            facet = Slot.AttachComponent<Facet>();

            // A new facet has no size yet, so the canvas takes DefaultSize.
            SetupFacetData(null);
        }

        Build(facet, SetupBackground(facet), null);
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        var oldVersion = control.GetTypeVersion(GetType());
        if (oldVersion < Version || ForceUpgrade)
        {
            // Waits until loading has finished before reading the Facet and its canvas; 100 is the
            // order value passed to OnLoaded.
            control.OnLoaded(this, () =>
            {
                UniLog.Log($"Upgrading facet {GetType().Name} {ReferenceID} from {oldVersion} to {Version}. ForceUpgrade: {ForceUpgrade}");

                var facet = Slot.GetComponent<Facet>();
                var size = facet.CurrentSize;
                facet.Canvas.Target.Slot.DestroyChildren();
                SetupFacetData(size);

                Build(facet, SetupBackground(facet), oldVersion);
            }, 100);
        }
    }

    private void SetupFacetData(float2? size)
    {
        var facet = Slot.GetComponent<Facet>();

        // Clearing first makes repeated setups replace the constraints instead of adding to them.
        facet.PreferredSizes.Clear();
        facet.AllowedAspectRatios.Clear();

        facet.PreferredSizes.Add(DefaultSize);
        facet.MinSize = MinSize;
        facet.MaxSize = MaxSize;

        if (AspectRatio is float2 aspectRatio)
        {
            facet.AllowedAspectRatios.Add(aspectRatio);
        }

        facet.Canvas.Target.Size.Value = size ?? DefaultSize;
    }

    private Slot SetupBackground(Facet facet)
    {
        var backgroundSlot = facet.Canvas.Target.Slot.AddSlot("Background");
        backgroundSlot.AttachComponent<RectTransform>();
        var image = backgroundSlot.AttachComponent<Image>();
        // FixedSize slicing keeps the outline's corners a fixed size whatever the facet's size.
        image.NineSliceSizing.Value = NineSliceSizing.FixedSize;
        image.Sprite.Target = RadiantUI_Constants.GetOutlinedSprite(World);
        image.Tint.Value = RadiantUI_Constants.BUTTON_COLOR.MulRGB(0.8f);

        return backgroundSlot;
    }

}
