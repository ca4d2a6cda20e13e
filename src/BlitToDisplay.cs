/*
 * A renderable component that sends a texture to a display index, with a background color and flip
 * options. It reports its state to the render's blit-to-display manager.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Rendering")]
public class BlitToDisplay : ChangeHandlingRenderableComponent
{
    public readonly UserRef TargetUser;

    public readonly AssetRef<ITexture> Texture;

    public readonly Sync<int> DisplayIndex;

    public readonly Sync<colorX> BackgroundColor;

    public readonly Sync<bool> FlipHorizontally;

    public readonly Sync<bool> FlipVertically;

    public override bool IsRenderable
    {
        get
        {
            if (base.IsRenderable)
            {
                // Renders only for the user set as TargetUser, so copies of this component held by
                // other users count as not renderable.
                return TargetUser.Target == base.LocalUser;
            }

            return false;
        }
    }

    public BlitToDisplayManager Manager => Render.BlitToDisplays;

    protected override void OnAwake()
    {
        base.OnAwake();
        BackgroundColor.Value = colorX.Black;
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // Renderability depends on TargetUser, so a change can flip it. On any mismatch the
        // component therefore registers as added or removed again.
        if (RenderableStateMismatch)
        {
            RegisterAddedOrRemoved();
        }
    }

    protected override void OnAttach()
    {
        base.OnAttach();
        TargetUser.Target = World.LocalUser;
    }

    protected override void RegisterChanged()
    {
        Manager.RegisterChangedState(this);
    }

    public override void InitRenderableState()
    {
    }

    protected override void RegisterAddedOrRemoved()
    {
        Manager.RenderableAddedOrRemoved(this);
    }
}
