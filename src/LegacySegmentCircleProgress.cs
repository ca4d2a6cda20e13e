/*
 * Shows a circular progress indicator with a percentage text, a detail text and a tint that
 * follows the stage. Each update eases the tint toward the stage's colour. Once the stage is
 * Completed or Failed, a timer runs before the slot shrinks and is destroyed. The public methods
 * set texts and material colour, then schedule their own shrink-and-destroy after a delay.
 */
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine;

[Category("Hidden")]
[OldTypeHash(1199995741462380606L)]
public partial class LegacySegmentCircleProgress : Component
{
    public readonly Sync<ProgressStage> Stage;

    protected readonly SyncRef<TextRenderer> _progressText;

    protected readonly SyncRef<TextRenderer> _detailText;

    protected readonly SyncRef<UnlitMaterial> _material;

    protected readonly FieldDrive<colorX> _tint;

    /// <summary>
    /// Accumulates from 0 toward 1 only after a terminal stage is reached; once it reaches 1 the
    /// condition fails, so the shrink tween starts only once.
    /// </summary>
    private float disappearDelay;

    protected override void OnCommonUpdate()
    {
        if (disappearDelay < 1f && (Stage.Value == ProgressStage.Completed || Stage.Value == ProgressStage.Failed))
        {
            // Dividing by 5 for Failed stretches the wait from about 1 second to about 5.
            disappearDelay += Time.Delta / ((Stage.Value == ProgressStage.Failed) ? 5f : 1f);
            if (disappearDelay >= 1f)
            {
                // Shrinks to zero scale over 1 second, then destroys the slot.
                Slot.Scale_Field.TweenTo(float3.Zero, 1f, CurvePreset.Sine, Slot.Destroy);
            }
        }

        colorX a;
        switch (Stage.Value)
        {
            case ProgressStage.Waiting:
                a = colorX.Gray;
                break;
            case ProgressStage.Progressing:
                a = colorX.Cyan;
                break;
            case ProgressStage.Completed:
                a = colorX.Green;
                _detailText.Target.Text.Value = null;
                break;
            case ProgressStage.Failed:
                a = colorX.Red;
                _detailText.Target.Text.Value = null;
                break;
            default:
                a = colorX.Black;
                break;
        }
        if (_tint.IsLinkValid)
        {
            // Using Time.Delta as the blend factor moves the tint a small fraction per frame; at
            // 60 fps that is about 1.7% of the remaining gap.
            _tint.Target.Value = MathX.Lerp(_tint.Target.Value, a, Time.Delta);
        }
    }

    public void UpdateProgress(float percent, LocaleString progressInfo, LocaleString detailInfo)
    {
        RunSynchronously(delegate
        {
            LocaleHelper.SetLocalized(_detailText.Target.Text, progressInfo);
            // A negative percent shows "..."; otherwise 0.456 becomes 45.6, rounds to 46 and shows
            // "46%".
            _progressText.Target.Text.Value = percent < 0f ? "..." : MathX.RoundToInt(percent * 100f) + "%";
            LocaleHelper.SetLocalized(_detailText.Target.Text, detailInfo);
        });
    }

    public void ProgressDone(LocaleString message)
    {
        RunSynchronously(delegate
        {
            LocaleHelper.SetLocalized(_detailText.Target.Text, message);
            _material.Target.TintColor.Value = colorX.Green;
            // Removes the indicator 2 seconds after success, with a quicker 0.25 second shrink.
            RunInSeconds(2f, delegate
            {
                Slot.Scale_Field.TweenTo(float3.Zero, 0.25f, CurvePreset.Sine, Slot.Destroy);
            });
        });
    }

    public void ProgressFail(LocaleString message)
    {
        RunSynchronously(delegate
        {
            _material.Target.TintColor.Value = colorX.Red;
            // The percentage text is replaced by the localized FAILED key.
            LocaleHelper.SetLocalized(_progressText.Target.Text, "General.FAILED".AsLocaleKey());
            LocaleHelper.SetLocalized(_detailText.Target.Text, message);
            // Failure stays visible for 10 seconds before the same shrink and destroy.
            RunInSeconds(10f, delegate
            {
                Slot.Scale_Field.TweenTo(float3.Zero, 0.25f, CurvePreset.Sine, Slot.Destroy);
            });
        });
    }
}
