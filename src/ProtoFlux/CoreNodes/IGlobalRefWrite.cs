namespace FenrefenEngine.ProtoFlux.CoreNodes;

public interface IGlobalRefWrite : IProtoFluxNode
{
    /// <summary>
    /// Proxy of the target global value being written to.
    /// </summary>
    IGlobalValueProxy GlobalProxy
    {
        get;
        // Settable, so the write target can be changed to another global proxy.
        set;
    }
}
