/*
 * Builds a row of playback controls for one SyncPlayback and, on every common update, refreshes a
 * position label and a loop label through field drives. The buttons call straight into the
 * target's Play, Pause or Resume, Stop and Loop.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// The inspector's editor of a playback: play, pause/resume, stop and loop buttons and the
/// position over the clip's length, kept up to date while it plays.
/// </summary>
[Category(new string[] { "Hidden" })]
public class SyncPlaybackEditor : Component
{
	protected readonly SyncRef<SyncPlayback> _target;

	protected readonly FieldDrive<string> _positionText;

	protected readonly FieldDrive<string> _loopText;

	public void Setup(SyncPlayback target, UIBuilder ui)
	{
		_target.Target = target;
		// The buttons keep a minimum width of 32, and the loop label 64, while the position text
		// takes the remaining flexible width; NestOut closes the row.
		ui.HorizontalLayout(4f);
		ui.Style.FlexibleWidth = -1f;
		ui.Style.MinWidth = 32f;
		ui.Button("▶").Pressed.Target = PlayPressed;
		ui.Button("❚❚").Pressed.Target = PausePressed;
		ui.Button("■").Pressed.Target = StopPressed;
		ui.Style.MinWidth = 64f;
		Button loop = ui.Button("");
		loop.Pressed.Target = LoopPressed;
		_loopText.Target = loop.LabelTextField;
		ui.Style.FlexibleWidth = 100f;
		_positionText.Target = ui.Text("", bestFit: true, Alignment.MiddleLeft).Content;
		ui.NestOut();
	}

	protected override void OnCommonUpdate()
	{
		SyncPlayback playback = _target.Target;
		if (playback == null)
		{
			return;
		}
		if (_positionText.IsLinkValid)
		{
			// Example: 1.25 into a clip of length 3 reads "1.25 / 3.00".
			_positionText.Target.Value = $"{playback.Position:0.00} / {playback.ClipLength:0.00}";
		}
		if (_loopText.IsLinkValid)
		{
			_loopText.Target.Value = playback.Loop ? "Loop: on" : "Loop: off";
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void PlayPressed(IButton button, ButtonEventData eventData)
	{
		_target.Target?.Play();
	}

	// Pauses while playing, otherwise resumes from where it stopped.
	[SyncMethod(typeof(Delegate), null)]
	private void PausePressed(IButton button, ButtonEventData eventData)
	{
		SyncPlayback playback = _target.Target;
		if (playback == null)
		{
			return;
		}
		// IsPlaying is already false at the end of a non-looping clip, so the button then resumes,
		// which restarts from zero.
		if (playback.IsPlaying)
		{
			playback.Pause();
		}
		else
		{
			playback.Resume();
		}
	}

	[SyncMethod(typeof(Delegate), null)]
	private void StopPressed(IButton button, ButtonEventData eventData)
	{
		_target.Target?.Stop();
	}

	[SyncMethod(typeof(Delegate), null)]
	private void LoopPressed(IButton button, ButtonEventData eventData)
	{
		if (_target.Target != null)
		{
			_target.Target.Loop = !_target.Target.Loop;
		}
	}
}
