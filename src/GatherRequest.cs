/*
 * Holds a URI and gather progress, both settable only internally.
 */
namespace FenrefenEngine
{
    public class GatherRequest
    {
        public string URI { get; private set;}
        public float GatherProgress { get; private set; }
    }
}
