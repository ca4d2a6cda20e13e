/*
 * Abstract base for UI graphics: it builds render data, answers hit tests, and may request an
 * asynchronous step before graphics compute.
 */
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine.UIX;

public abstract class Graphic : UIComputeComponent
{
    public abstract void ComputeGraphic(GraphicsChunk.RenderData renderData);

    public abstract bool RequiresPreGraphicsCompute { get; }

    public abstract ValueTask PreGraphicsCompute();

    public abstract bool IsPointInside(in float2 point);

    public virtual bool RequirePreciseSameLevelSorting => true;
}
