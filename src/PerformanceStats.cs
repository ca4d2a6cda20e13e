/*
 * Holds the latest engine and renderer timing figures and task counts as properties. Either Update
 * overload overwrites them from a renderer snapshot.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class PerformanceStats
{
    public Engine Engine { get; private set; }
    public float FPS { get; private set; }
    public float ImmediateFPS { get; private set; }
    public float ExternalUpdateTime { get; private set; }
    public float RenderTime { get; private set; }
    public int RenderedFramesSinceLastTick { get; private set; }
    public float FrameBeginToSubmitTime { get; private set; }
    public float FrameProcessedToNextBeginTime { get; private set; }
    public float IntegrationProcessingTime { get; private set; }
    public float ExtraParticleProcessingTime { get; private set; }
    /// <summary>
    /// The integration counters have public setters, unlike the timing figures, so other code can
    /// write them directly.
    /// </summary>
    public int ProcessedAssetIntegratorTasks { get; set; }
    public int IntegrationHighPriorityTasks { get; set; }
    public int IntegrationTasks { get; set; }
    public int IntegrationRenderTasks { get; set; }
    public int IntegrationParticleTasks { get; set; }
    public int ProcessingHandleWaits { get; set; }
    public float FrameUpdateHandleTime { get; private set; }

    public PerformanceStats(Engine engine)
    {
        this.Engine = engine;
    }

    public void Update(PerformanceState state)
    {
        // Every property is overwritten from the PerformanceState snapshot.
        FPS = state.fps;
        ImmediateFPS = state.immediateFPS;
        ExternalUpdateTime = state.externalUpdateTime;
        RenderTime = state.renderTime;
        RenderedFramesSinceLastTick = state.renderedFramesSinceLast;
        FrameBeginToSubmitTime = state.frameBeginToSubmitTime;
        FrameProcessedToNextBeginTime = state.frameProcessedToNextBeginTime;
        IntegrationProcessingTime = state.integrationProcessingTime;
        ExtraParticleProcessingTime = state.extraParticleProcessingTime;
        ProcessedAssetIntegratorTasks = state.processedAssetIntegratorTasks;
        IntegrationHighPriorityTasks = state.integrationHighPriorityTasks;
        IntegrationTasks = state.integrationTasks;
        IntegrationRenderTasks = state.integrationRenderTasks;
        IntegrationParticleTasks = state.integrationParticleTasks;
        ProcessingHandleWaits = state.processingHandleWaits;
        FrameUpdateHandleTime = state.frameUpdateHandleTime;
    }

    public void Update(StandaloneSystemInfo info)
    {
        // Only the frame rates and two timings are updated here. The frame-phase times and task
        // counts keep the last values written elsewhere.
        FPS = info.FPS;
        ImmediateFPS = info.ImmediateFPS;
        ExternalUpdateTime = info.ExternalUpdateTime;
        RenderTime = info.RenderTime;
    }
}
