/*
 * Adds a strongly typed Value getter to the untyped global value proxy.
 */
namespace FenrefenEngine.ProtoFlux
{
    public interface IGlobalValueProxy<T> : IGlobalValueProxy
    {
        T Value { get; }
    }
}
