/*
 * Data-model enum of three analyzer choices; OVRLipSync is zero, so it is the default.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public enum VisemeAnalyzerEngine
{
    OVRLipSync,
    OpenLipSync,
    Null
}
