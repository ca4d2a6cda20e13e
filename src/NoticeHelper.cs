/*
 * Shows a non-persistent notice. A world coroutine switches into the world, waits for the next
 * update, adds a slot, spawns a notice display there and fills it in.
 */
using System;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public static class NoticeHelper
{
	public static void DisplayNotice(this World world, LocaleString heading, LocaleString text, Uri icon = null, color? color = null)
	{
		world.Coroutines.StartTask(async delegate
		{
			await default(ToWorld);
			await default(NextUpdate);
			Slot slot = world.AddSlot("Notice Display Instance", persistent: false);
			NoticeDisplayInterface noticeDisplayInterface = await slot.SpawnEntity<NoticeDisplayInterface>(FavoriteEntity.NoticeDisplay, delegate(Slot s)
			{
				// Without a configured entity, a default text display is generated. Its heading
				// and text targets are moved to a new NoticeDisplayInterface, and then the text
				// display is destroyed. Icon and Color stay unassigned.
				TextDisplayInterface textDisplayInterface = UniversalImporter.GenerateDefaultTextDisplay(s, 16f, null);
				NoticeDisplayInterface display = textDisplayInterface.Slot.AttachComponent<NoticeDisplayInterface>();
				display.Heading.Target = textDisplayInterface.Heading.Target;
				display.Text.Target = textDisplayInterface.Text.Target;
				textDisplayInterface.Destroy();
				return display;
			});
			noticeDisplayInterface.Set(heading, text, icon, color);
		});
	}
}
