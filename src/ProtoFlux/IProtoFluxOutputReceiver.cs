namespace FenrefenEngine.ProtoFlux;

/// <summary>
/// An element proxy a wire dragged from an output can be dropped on; the tool then connects the
/// output to the element it stands for.
/// </summary>
public interface IProtoFluxOutputReceiver : IProtoFluxElementProxy
{
}
