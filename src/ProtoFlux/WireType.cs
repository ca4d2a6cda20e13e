/*
 * Data-model enum of three wire kinds: Input, Output and Reference.
 */
using Elements.Assets;
using Elements.Data;

namespace FenrefenEngine.ProtoFlux
{
    [DataModelType]
    public enum WireType
    {
        Input,
        Output,
        Reference
    }
}
