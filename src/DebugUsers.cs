/*
 * On attach, adds a scaled-down black text renderer with a box collider and a scalable grabbable,
 * then drives its text. Each update, while that drive is still linked, the text is rebuilt from
 * the world's sync counters and the session's sent and received message totals. It also gets one
 * colored line per user with FPS, latency, packet loss, transfer figures and network stats. Both
 * FormatSpeed overloads divide by 1024 through the suffix table.
 */
using System.Text;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugUsers : Component
{
	protected readonly DriveRef<Sync<string>> text;

	// With five suffixes the largest unit is TB; values of 1024 TB or more fall through to "TOO
	// MUCH".
	private static string[] suffixes = new string[5] { "B", "kB", "MB", "GB", "TB" };

	protected override void OnAttach()
	{
		TextRenderer textRenderer = base.Slot.AttachComponent<TextRenderer>();
		textRenderer.Size.Value *= 0.25f;
		textRenderer.Color.Value = colorX.Black;
		textRenderer.SetupBoxCollider();
		text.Target = textRenderer.Text;
		base.Slot.AttachComponent<Grabbable>().Scalable.Value = true;
	}

	protected override void OnCommonUpdate()
	{
		// Skips the rebuild once the text drive link is no longer valid.
		if (!text.IsLinkValid)
		{
			return;
		}
		StringBuilder stringBuilder = Pool.BorrowStringBuilder();
		stringBuilder.AppendLine($"World SyncTick: {base.World.SyncTick}, StateVersion: {base.World.StateVersion}, Last Generated Delta Changes: {base.World.Session.Sync.LastGeneratedDeltaChanges}, Corrections: {base.World.Session.Sync.TotalCorrections}");
		stringBuilder.AppendLine($"<b>SENT: </b>Delta: {base.World.Session.Messages.Outgoing.TotalSentDeltas}, Confirm: {base.World.Session.Messages.Outgoing.TotalSentConfirmations}, Stream: {base.World.Session.Messages.Outgoing.TotalSentStreams}, Control: {base.World.Session.Messages.Outgoing.TotalSentControls}, Full: {base.World.Session.Messages.Outgoing.TotalSentFulls}");
		stringBuilder.AppendLine($"<b>RECEIVED: </b>Delta: {base.World.Session.Messages.Incoming.TotalReceivedDeltas}, Confirm: {base.World.Session.Messages.Incoming.TotalReceivedConfirmations}, Stream: {base.World.Session.Messages.Incoming.TotalReceivedStreams}, Control: {base.World.Session.Messages.Incoming.TotalReceivedControls}, Full: {base.World.Session.Messages.Incoming.TotalReceivedFulls}, Direct: {base.World.Session.Messages.Incoming.TotalReceivedDirects}");
		// Each user's hue steps by 0.07, so consecutive users get different colors.
		float hue = 0f;
		foreach (User user in base.World.AllUsers)
		{
			color color = ColorHSV.Hue(hue);
			hue += 0.07f;
			stringBuilder.Append($"<color={color.ToHexString(withAlpha: false)}>User: {user.UserName}, FPS: {user.FPS:F2}, latency: {user.Ping} ms, packet loss: {user.PacketLoss:P2}Down: {FormatSpeed(user.DownloadSpeed)} (max: {FormatSpeed(user.DownloadMax)}, total: {FormatSpeed(user.DownloadedBytes)}) - Up: {FormatSpeed(user.UploadSpeed)} (max: {FormatSpeed(user.UploadMax)}, total: {FormatSpeed(user.UploadedBytes)}), Stream Version: {user.StreamConfigurationVersion}");
			foreach (var (key, value) in user.NetworkStats.Elements)
			{
				stringBuilder.Append(", " + key + ": " + value.Element.ToString());
			}
			stringBuilder.AppendLine("</color>");
		}
		text.Target.Value = stringBuilder.ToString();
		// The builder goes back to the pool only after ToString has copied its contents into the
		// field.
		Pool.Return(ref stringBuilder);
	}

	// Divides until the value is below 1024: 1536 becomes 1.5 on the second pass and returns "1.50
	// kB/s".
	protected string FormatSpeed(float speed)
	{
		string[] array = suffixes;
		foreach (string suffix in array)
		{
			if (speed < 1024f)
			{
				return speed.ToString("F2") + " " + suffix + "/s";
			}
			speed /= 1024f;
		}
		return "TOO MUCH";
	}

	// Integer division truncates, so 1536 becomes 1 and returns "1 kB", with no per-second unit.
	protected string FormatSpeed(ulong data)
	{
		string[] array = suffixes;
		foreach (string suffix in array)
		{
			if (data < 1024)
			{
				return data.ToString() + " " + suffix;
			}
			data /= 1024uL;
		}
		return "TOO MUCH";
	}
}
