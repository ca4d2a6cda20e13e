namespace FenrefenEngine;

public partial class RigTool
{
    /// <summary>
    /// Puts the selected bone at the tool's tip; its child bones move along with it.
    /// </summary>
    private void PositionBone()
    {
        SelectedBone.Target.Slot.GlobalPosition = Tip;
    }
}
