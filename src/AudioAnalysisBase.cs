/*
 * Base for components that analyse a world audio source on each audio update. Subclasses supply
 * Process for the live source and Clear, which runs whenever the component is disabled or has no
 * source.
 */
using Elements.Core;

namespace FenrefenEngine;

public abstract class AudioAnalysisBase : Component
{
    public readonly SyncRef<IWorldAudioDataSource> Source;

    protected override void OnAudioUpdate()
    {
        var engine = World?.Engine;
        if (IsDisposed || engine == null)
            return;

        if (!Enabled)
        {
            Clear();
            return;
        }

        var source = Source.Target;
        if (source == null)
        {
            Clear();
            return;
        }

        Process(engine, source);
    }

    protected abstract void Process(Engine engine, IWorldAudioDataSource source);
    protected abstract void Clear();
}
