/*
 * Maps each voice mode to a UI color and an icon, with both switches covering the same five modes.
 * Any other value, such as an undefined number cast to VoiceMode, throws
 * ArgumentOutOfRangeException.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public static class VoiceHelper
{
	public static colorX GetColor(VoiceMode mode)
	{
		return mode switch
		{
			VoiceMode.Broadcast => RadiantUI_Constants.Hero.CYAN, 
			VoiceMode.Shout => RadiantUI_Constants.Hero.YELLOW, 
			VoiceMode.Normal => RadiantUI_Constants.Hero.GREEN, 
			VoiceMode.Whisper => RadiantUI_Constants.Hero.PURPLE, 
			VoiceMode.Mute => RadiantUI_Constants.Hero.RED, 
			_ => throw new ArgumentOutOfRangeException("mode"), 
		};
	}

	/// <summary>
	/// A mode added to only one of these switches still throws in the other, so they must change
	/// together.
	/// </summary>
	public static Uri GetIcon(VoiceMode mode)
	{
		return mode switch
		{
			VoiceMode.Broadcast => OfficialAssets.Graphics.Icons.Voice.Broadcast, 
			VoiceMode.Shout => OfficialAssets.Graphics.Icons.Voice.Shout, 
			VoiceMode.Normal => OfficialAssets.Graphics.Icons.Voice.Normal, 
			VoiceMode.Whisper => OfficialAssets.Graphics.Icons.Voice.Whisper, 
			VoiceMode.Mute => OfficialAssets.Graphics.Icons.Voice.Mute, 
			_ => throw new ArgumentOutOfRangeException("mode"), 
		};
	}
}
