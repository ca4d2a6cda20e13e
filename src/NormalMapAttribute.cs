/*
 * Marker attribute with no data; only its presence carries meaning.
 */
using System;

namespace FenrefenEngine
{
    public class NormalMapAttribute : System.Attribute
    {
        public NormalMapAttribute()
        {
        }
    }
}
