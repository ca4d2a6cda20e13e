/*
 * World element that is sampled at a float position to produce a T.
 */
namespace FenrefenEngine;

public interface ISamplable<T> : IWorldElement
{
    T Sample(float position);
}
