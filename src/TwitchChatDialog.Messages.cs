using TwitchLib.Client.Events;
using TwitchLib.Client.Models;

namespace FenrefenEngine;

public partial class TwitchChatDialog
{
	/// <summary>
	/// A chat message: the sender's name in their color (darkened, see GetColor), then the text.
	/// A message with cheered bits is tinted and highlighted.
	/// </summary>
	private void OnMessageReceived(OnMessageReceivedArgs e)
	{
		ChatMessage chat = e.ChatMessage;
		bool bits = chat.Bits > 0;
		string text = $"<b><color={GetColor(chat.ColorHex)}>{chat.DisplayName}</color></b>: " + (bits ? $"<b>{chat.Bits} bits</b> " : "") + chat.Message;
		AddMessage(chat.Id, text, bits ? BITS_COLOR : Elements.Core.colorX.White, setHighlight: bits);
	}
}
