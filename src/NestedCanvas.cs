/*
 * Embeds a second canvas inside this UI element. It reserves a block of render offsets in the host
 * canvas for the nested canvas's renderers, and drives the nested canvas's starting offset and
 * mask depth from the values the host reaches at this element. It also forwards touch, context
 * menu, secondary and axis input to the nested canvas. OnChanges subscribes to the target canvas,
 * whose submission-finished event resizes the reserved block, and OnMainSubmitChanges records the
 * host's values and advances the host's offset past the block.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
    [Category(new string[] { "UIX" })]
    public class NestedCanvas : UIController, IUIInteractable, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IUIContextMenuActionReceiver, IUISecondaryActionReceiver, IUIAxisActionReceiver
    {
        public readonly SyncRef<Canvas> TargetCanvas;

        // Linked to the target canvas's starting offset and written with the host render offset
        // recorded at submission.
        protected readonly FieldDrive<int> _renderOffset;

        protected readonly FieldDrive<int> _maskDepth;

        private int _lastRenderOffset;

        private int _lastMaskDepth;

        // Count of render offsets reserved for the nested canvas and added to the host's running
        // offset.
        private int _canvasOffset;

        // Cached so each submission hands RunInUpdateScope the same delegate instead of creating a
        // new one from the method group.
        private System.Action _updateTarget;

        private Canvas _registeredCanvas;

        // Set while an event is being forwarded, so an event that reaches this element again
        // through the nested canvas is refused.
        private bool _nestedInteraction;

        public override bool InteractionTarget => true;

        public override bool ForceGraphicChunk => true;

        public bool TouchExitLock => true;

        public bool TouchEnterLock => true;

        protected override void OnAwake()
        {
            base.OnAwake();
            _updateTarget = UpdateTarget;
        }

        protected override void OnChanges()
        {
            if (TargetCanvas.Target != _registeredCanvas)
            {
                Unregister();
                if (TargetCanvas.Target != null)
                {
                    _registeredCanvas = TargetCanvas.Target;
                    _renderOffset.ForceLink(_registeredCanvas.StartingOffset);
                    _maskDepth.ForceLink(_registeredCanvas.StartingMaskDepth);
                    _registeredCanvas.OnLocalSubmissionFinished += OnSubmissionFinished;
                }
            }
            if (UpdateCanvasOffset())
            {
                // A changed reservation makes FlagChanges mark the rect dirty, so the host submits
                // again with the new offset.
                _offsetInvalid = true;
            }
            UpdateTarget();
            base.OnChanges();
        }

        private void OnSubmissionFinished(Canvas canvas)
        {
            // Events from other canvases are ignored; MarkChangeDirty schedules another change
            // pass so the new reservation is picked up.
            if (canvas == _registeredCanvas && UpdateCanvasOffset())
            {
                _offsetInvalid = true;
                MarkChangeDirty();
            }
        }

        private bool _offsetInvalid = true;

        public override void PrepareCompute()
        {
        }

        protected override void FlagChanges(RectTransform rect)
        {
            if (_offsetInvalid)
            {
                base.RectTransform.MarkChangeDirty();
            }
        }

        // When the nested canvas outgrows the reservation, it grows to the renderer count plus
        // slack (twice the count, capped at 512), and to at least 16. It shrinks to count plus
        // slack only when more than max(16, half the reservation) would be unused. Example: 10
        // renderers from 0 gives 30; dropping to 5 needs 15, excess 15 is not above 16, so 30
        // stays. Returns whether it changed.
        private bool UpdateCanvasOffset()
        {
            int canvasOffset = _canvasOffset;
            int rendererCount = _registeredCanvas?.LastRendererCount ?? 0;
            int slack = MathX.Min(rendererCount * 2, 512);
            if (rendererCount > _canvasOffset)
            {
                _canvasOffset = MathX.Max(16, rendererCount + slack);
            }
            else
            {
                rendererCount += slack;
                int excess = _canvasOffset - rendererCount;
                int shrinkThreshold = MathX.Max(16, _canvasOffset / 2);
                if (excess > shrinkThreshold)
                {
                    _canvasOffset = rendererCount;
                }
            }
            return canvasOffset != _canvasOffset;
        }

        // Copies the host values recorded at submission into the nested canvas's starting fields,
        // skipping any drive without a valid link.
        private void UpdateTarget()
        {
            if (_renderOffset.IsLinkValid)
            {
                _renderOffset.Target.Value = _lastRenderOffset;
            }
            if (_maskDepth.IsLinkValid)
            {
                _maskDepth.Target.Value = _lastMaskDepth;
            }
        }

        private void Unregister()
        {
            if (_registeredCanvas != null)
            {
                _registeredCanvas.OnLocalSubmissionFinished -= OnSubmissionFinished;
                _registeredCanvas = null;
            }
        }

        public override void OnMainSubmitChanges(int renderDataIndex, ref int renderOffset, ref int maskDepth, ref Elements.Core.Rect maskRect)
        {
            if (!IsRemoved)
            {
                // Only render data index 0 or below records values and advances the offset, so the
                // block is reserved once per submission.
                if (renderDataIndex <= 0)
                {
                    _lastRenderOffset = renderOffset;
                    _lastMaskDepth = maskDepth;
                    RunInUpdateScope(_updateTarget);
                    // Host renderers after this element start past the block; a host offset of 40
                    // with a block of 30 continues at 70.
                    renderOffset += _canvasOffset;
                    _offsetInvalid = false;
                }
            }
        }

        protected override void OnDispose()
        {
            Unregister();
            base.OnDispose();
            _updateTarget = null;
        }

        private bool ShouldProcessEvents
        {
            get
            {
                // Refuses with no target, while an event is already being forwarded, or when the
                // target is this element's own canvas, which would feed the event back in.
                if (_registeredCanvas == null)
                {
                    return false;
                }
                if (_nestedInteraction)
                {
                    return false;
                }
                if (_registeredCanvas == RectTransform.Canvas)
                {
                    return false;
                }
                return true;
            }
        }

        public bool ProcessEvent(Canvas.InteractionData eventData)
        {
            if (!ShouldProcessEvents)
            {
                return false;
            }
            try
            {
                _nestedInteraction = true;
                // The hit point goes from host canvas space to world space; the direction is taken
                // into the host canvas's local frame and then out to world through the nested
                // canvas's slot.
                float3 ointVal = RectTransform.Canvas.Slot.LocalPointToGlobal((float3)eventData.position);
                float3 tipVal = RectTransform.Canvas.Slot.GlobalDirectionToLocal(eventData.direction);
                tipVal = _registeredCanvas.Slot.LocalDirectionToGlobal(tipVal);
                float3 tip = eventData.tip;
                return _registeredCanvas.ProcessTouchEvent(new TouchEventInfo(eventData.hover, eventData.touch, in ointVal, in tip, in tipVal, eventData.type, eventData.source), eventData.filters);
            }
            finally
            {
                // Cleared in finally so an exception from the nested canvas does not block every
                // later event.
                _nestedInteraction = false;
            }
        }

        public bool TriggerContextMenu(Component source, Canvas.InteractionData eventData)
        {
            if (!ShouldProcessEvents)
            {
                return false;
            }
            try
            {
                _nestedInteraction = true;
                return _registeredCanvas.TriggerContextMenu(source);
            }
            finally
            {
                _nestedInteraction = false;
            }
        }

        public bool TriggerSecondary(Component source, Canvas.InteractionData eventData)
        {
            if (!ShouldProcessEvents)
            {
                return false;
            }
            try
            {
                _nestedInteraction = true;
                return _registeredCanvas.TriggerSecondary(source);
            }
            finally
            {
                _nestedInteraction = false;
            }
        }

        public bool ProcessAxis(Component source, float2 axis, Canvas.InteractionData eventData)
        {
            if (!ShouldProcessEvents)
            {
                return false;
            }
            try
            {
                _nestedInteraction = true;
                return _registeredCanvas.ProcessAxis(source, axis);
            }
            finally
            {
                _nestedInteraction = false;
            }
        }
    }
}
