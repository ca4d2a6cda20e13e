using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Userspace" })]
public static class NotificationMessage
{
	public static void SpawnTextMessage(World world, float3 point, LocaleString message, colorX color, float showTime = 3f, float size = 0.35f, float floatUpTime = 0.5f, float floatUpDistance = 0.15f, float textOutline = 0.2f)
	{
		// Slot creation is queued on the world, so this returns before the message exists.
		world.RunSynchronously(delegate
		{
			Slot slot = world.AddSlot("Message");
			slot.GlobalPosition = point;
			SpawnTextMessage(slot, message, color, showTime, size, floatUpTime, floatUpDistance, textOutline, true);
		});
	}
}
