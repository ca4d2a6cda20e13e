/*
 * Input group for the UI camera, adding a 2D Pan action and a 1D Zoom action to the freeform
 * cursor inputs; it is registered under the key "UI_Camera" with no description.
 */
using Elements.Core;

#pragma warning disable CS8618, CS0169, CS0649
namespace FenrefenEngine
{
    public class UICameraInputs : FreeformCursorInputGroup
    {
        public readonly Analog2DAction Pan;
        public readonly AnalogAction Zoom;
        public override string Key
        {
            get
            {
                return "UI_Camera";
            }
        }
        public override string Name
        {
            get
            {
                return "UI Camera";
            }
        }
        public override string Description
        {
            get
            {
                return null;
            }
        }
    }
}
