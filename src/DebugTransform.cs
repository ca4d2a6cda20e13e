/*
 * Each update prints the slot's parent hierarchy as debug text; on attach ShowToUser is pointed at
 * the local user.
 */
namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugTransform : Component
{
	public readonly UserRef ShowToUser;

	protected override void OnAttach()
	{
		base.OnAttach();
		ShowToUser.Target = base.LocalUser;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		Debug.Text(base.Slot.ParentHierarchyToString());
	}
}
