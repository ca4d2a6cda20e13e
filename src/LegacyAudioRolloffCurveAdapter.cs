/*
 * Loading adapter that turns a null rolloff curve into the curve type's default value.
 */
using System;
using Awwdio;
using Elements.Core;

namespace FenrefenEngine;

[Category("Hidden")]
public class LegacyAudioRolloffCurveAdapter : FieldAdapter<AudioRolloffCurve?>
{
	protected override AudioRolloffCurve? Convert(AudioRolloffCurve? value)
	{
		return value.GetValueOrDefault();
	}
}
