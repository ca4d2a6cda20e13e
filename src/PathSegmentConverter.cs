/*
 * Data-model delegate turning a path segment string and its depth into a LocaleString.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine
{
    [DataModelType]
    public delegate LocaleString PathSegmentConverter(string pathSegment, int depth);
}
