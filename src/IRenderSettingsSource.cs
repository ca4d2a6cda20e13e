/*
 * Worker that offers optional near and far clip distances, each nullable.
 */
namespace FenrefenEngine;

public interface IRenderSettingsSource : IWorker, IWorldElement
{
    float? NearClip { get; }

    float? FarClip { get; }
}
