#nullable enable

namespace FenrefenEngine
{
    public static partial class Caster<I, O>
    {
        /// <summary>
        /// Static fields are per closed generic type: one delegate per pair.
        /// </summary>
        static Caster<I, O>.CastDelegate<I, O> _cast;

        public static O Cast(I input)
        {
            return _cast(input);
        }
    }
}
