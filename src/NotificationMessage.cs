using Elements.Core;
using FenrefenEngine.UIX;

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

	/// <summary>
	/// Shows the message in the focused world, distance (scaled with the user) in front of the
	/// local user's view. Does nothing without a focused world.
	/// </summary>
	public static void SpawnTextMessage(LocaleString message, colorX color, float distance = 0.5f, float showTime = 3f, float size = 0.35f, float floatUpTime = 0.5f, float floatUpDistance = 0.15f, float textOutline = 0.2f)
	{
		World world = Engine.Current?.WorldManager.FocusedWorld;
		if (world == null)
		{
			return;
		}
		float scale = world.LocalUserViewScale;
		float3 point = world.LocalUserViewPosition + world.LocalUserViewRotation * float3.Forward * (distance * scale);
		SpawnTextMessage(world, point, message, color, showTime, size * scale, floatUpTime, floatUpDistance * scale, textOutline);
	}

	/// <summary>
	/// Shows the message on a small canvas at the slot (on the slot itself with useSlot, else on a
	/// new slot at its place): it floats up, stays for showTime and is then removed with its slot.
	/// </summary>
	public static void SpawnTextMessage(Slot slot, LocaleString message, colorX color, float showTime = 3f, float size = 0.35f, float floatUpTime = 0.5f, float floatUpDistance = 0.15f, float textOutline = 0.2f, bool useSlot = false)
	{
		Slot root = slot;
		if (!useSlot)
		{
			root = slot.World.AddSlot("Message");
			root.GlobalPosition = slot.GlobalPosition;
		}
		UIBuilder ui = new UIBuilder(root, 400f, 100f, size / 100f);
		Text text = ui.Text(in message, bestFit: true);
		text.Color.Value = color;
		root.StartTask(async delegate
		{
			float3 start = root.LocalPosition;
			for (float t = 0f; t < floatUpTime; t += root.World.Time.Delta)
			{
				root.LocalPosition = start + float3.Up * (floatUpDistance * (t / floatUpTime));
				await default(NextUpdate);
			}
			root.LocalPosition = start + float3.Up * floatUpDistance;
			await root.DelaySeconds(showTime);
			root.Destroy();
		});
	}
}
