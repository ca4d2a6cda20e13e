/*
 * Runs staged consumption of an object, where each stage fills a 0 to 1 progress value over its
 * ConsumeTime. StartConsuming claims the object for the local user, UpdateConsuming adds progress
 * each step, and StopConsuming releases it. When a stage reaches 1, MoveToNextStage fires that
 * stage's callbacks and advances CurrentStageIndex. Once the index runs past the last stage,
 * FinishConsumation fires the final callbacks and can destroy the slot. OnChanges turns the index,
 * the consuming user and the _waitingForReset flag into read-only output flags on the component
 * and on each stage.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using System;
using System.Threading.Tasks;

namespace FenrefenEngine
{
    [Category(new string[] { "Transform/Interaction" })]
    public partial class Consumable : Component, ICustomInspector
    {
        public event Action<Consumable> LocalConsuming;
        public event Action<Consumable> LocalOnStageConsumed;
        public event Action<Consumable> LocalOnFullyConsumed;

        public readonly Sync<bool> MustBeHolding;
        public readonly Sync<bool> CanFeedToOthers;

        public readonly SyncRef<Slot> OverrideReferencePoint;
        public readonly Sync<float> Radius;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> StartHysteresis;
        public readonly Sync<int> CurrentStageIndex;

        public readonly RawOutput<bool> IsBeingConsumed;
        public readonly RawOutput<bool> HasBeenFullyConsumed;

        public readonly UserRef CurrentlyConsumingUser;
        public readonly Sync<bool> DestroyOnConsumed;

        public readonly SyncDelegateList<Action> OnAnyStageConsumed;
        public readonly SyncDelegateList<Action> OnFullyConsumed;

        public readonly SyncList<Stage> Stages;
        protected readonly Sync<bool> _waitingForReset;
        private int _updatesUntilNextCheck;

        public Stage CurrentStage
        {
            get
            {
                // An index of Stages.Count or more means every stage is done, so callers get null
                // rather than an out-of-range access.
                if (CurrentStageIndex.Value < 0)
                    return null;
                if (CurrentStageIndex.Value >= Stages.Count)
                    return null;
                return Stages[CurrentStageIndex.Value];
            }
        }

        public Slot CurrentReferencePoint
        {
            get
            {
                // Precedence is the current stage's override, then the component-wide override,
                // then this component's own slot, so the reference point can move from stage to
                // stage.
                return CurrentStage?.OverrideReferencePoint.Target ?? OverrideReferencePoint.Target ?? Slot;
            }
        }

        protected override void OnAwake()
        {
            base.OnAwake();
            Radius.Value = 0.1f;
            StartHysteresis.Value = 0.9f;
        }

        protected override void OnAttach()
        {
            base.OnAttach();
            // Seeds one default stage so a newly attached component can be consumed right away,
            // with a 2 second ConsumeTime and waiting for a reset.
            Stages.Add();
        }

        protected override void OnCommonUpdate()
        {
            base.OnCommonUpdate();
            UpdateConsumingUser();
        }

        protected override void OnChanges()
        {
            base.OnChanges();
            // With 3 stages, indices 0 to 2 are in progress and index 3 marks the object fully
            // consumed.
            HasBeenFullyConsumed.Value = CurrentStageIndex.Value >= Stages.Count;
            IsBeingConsumed.Value = !HasBeenFullyConsumed.Value && CurrentlyConsumingUser.Target != null && !_waitingForReset.Value;
            bool consuming = CurrentlyConsumingUser.Target != null && !_waitingForReset.Value;
            for (int i = 0; i < Stages.Count; i++)
            {
                Stage stage = Stages[i];
                stage.IsStageActive.Value = i == CurrentStageIndex.Value;
                stage.IsBeingConsumed.Value = consuming && stage.IsStageActive;
                // Stages before the current index count as consumed, so the flags stay right even
                // if the index is set directly.
                stage.HasBeenConsumed.Value = i < CurrentStageIndex.Value;
                // The stage's optional field drive mirrors its active state and is written only
                // when its link is valid.
                if (stage.StageActiveDrive.IsLinkValid)
                    stage.StageActiveDrive.Target.Value = stage.IsStageActive.Value;
            }
        }

        private void StartConsuming()
        {
            CurrentlyConsumingUser.Target = LocalUser;
            _waitingForReset.Value = false;
        }

        private void UpdateConsuming(Stage stage)
        {
            // While the flag is set, progress freezes until StartConsuming or StopConsuming clears
            // it.
            if (_waitingForReset.Value)
                return;
            // With a 2 second ConsumeTime and a 0.016 s frame, each update adds 0.008, so the
            // stage completes after about 125 updates.
            float t = Time.Delta / stage.ConsumeTime;
            stage.NormalizedConsumeProgress.Value = MathX.Clamp01(stage.NormalizedConsumeProgress.Value + t);
            LocalConsuming?.Invoke(this);
            if (stage.NormalizedConsumeProgress.Value >= 1f)
                MoveToNextStage(stage);
        }

        private void StopConsuming(Stage currentStage)
        {
            CurrentlyConsumingUser.Target = null;
            _waitingForReset.Value = false;
            // A finished stage keeps its progress, and a paused one resets to zero unless
            // KeepConsumeProgressOnPause is set.
            if (currentStage.NormalizedConsumeProgress.Value < 1f && !currentStage.KeepConsumeProgressOnPause.Value)
                currentStage.NormalizedConsumeProgress.Value = 0f;
        }

        private void MoveToNextStage(Stage currentStage)
        {
            // The stage records the local user as its consumer and runs its own callbacks before
            // the index moves, so they still see this stage as current.
            currentStage.ConsumedByUser.Target = LocalUser;
            foreach (Action onStageConsumed in currentStage.OnStageConsumed)
                onStageConsumed?.Invoke();
            LocalOnStageConsumed?.Invoke(this);
            CurrentStageIndex.Value++;
            // These handlers run after the increment, so they see the next stage, or a fully
            // consumed state.
            foreach (Action stageConsumed in OnAnyStageConsumed)
                stageConsumed?.Invoke();
            Stage nextStage = CurrentStage;
            if (nextStage == null)
                FinishConsumation();
            else if (nextStage.WaitForResetBeforeStart.Value)
                _waitingForReset.Value = true;
        }

        private void FinishConsumation()
        {
            foreach (Action fullyConsumed in OnFullyConsumed)
                fullyConsumed?.Invoke();
            LocalOnFullyConsumed?.Invoke(this);
            // Destruction comes after all callbacks, so handlers still run on an intact slot.
            if (DestroyOnConsumed.Value)
                Slot.Destroy();
        }

        public void BuildInspectorUI(UIBuilder ui)
        {
            WorkerInspector.BuildInspectorUI(this, ui, null);
            ui.Button("Inspector.Collider.Visualize".AsLocaleKey(), new ButtonEventHandler(Visualize));
        }

        [SyncMethod(typeof(Delegate), null)]
        private void Visualize(IButton button, ButtonEventData eventData)
        {
            // Disabling the button stops a second visualization loop from starting, and the loop
            // ends once the button is removed.
            button.Enabled = false;
            this.StartTask<IButton>(new Func<IButton, Task>(RunVisualization), button);
        }

        public async Task RunVisualization(IButton source)
        {
            while (!source.IsRemoved)
            {
                Slot reference = CurrentReferencePoint;
                // The radius is converted to world scale. With Radius 0.1, StartHysteresis 0.9 and
                // unit scale, this draws an orange sphere of 0.1 and a green inner sphere of 0.09.
                float radius = Slot.LocalScaleToGlobal((float)Radius);
                float center = radius * (float)StartHysteresis;
                DebugManager debug = Debug;
                float3 position = reference.GlobalPosition;
                float outerRadius = radius;
                colorX color = colorX.Orange;
                color = color.SetA(0.1f);
                debug.Sphere(in position, outerRadius, in color, 2, 0.0f, false);
                DebugManager debug1 = Debug;
                position = reference.GlobalPosition;
                float innerRadius = center;
                color = colorX.Green;
                color = color.SetA(0.5f);
                debug1.Sphere(in position, innerRadius, in color, 2, 0.0f, false);
                // The spheres are redrawn every update, each with the same duration argument, so
                // the loop keeps them on screen only while it runs.
                await default(NextUpdate);
            }
        }

        // Holds one step of consumption, with its own timing, its reference point, its output
        // flags and the callbacks that fire when it completes.
        public class Stage : SyncObject
        {
            public readonly Sync<float> ConsumeTime;
            public readonly SyncRef<Slot> OverrideReferencePoint;
            public readonly Sync<bool> KeepConsumeProgressOnPause;
            public readonly Sync<bool> WaitForResetBeforeStart;

            public readonly RawOutput<bool> IsBeingConsumed;
            public readonly RawOutput<bool> HasBeenConsumed;
            public readonly RawOutput<bool> IsStageActive;

            public readonly UserRef ConsumedByUser;

            [Range(0f, 1f, "0.00")]
            public readonly Sync<float> NormalizedConsumeProgress;
            public readonly FieldDrive<bool> StageActiveDrive;

            public readonly SyncDelegateList<Action> OnStageConsumed;

            protected override void OnAwake()
            {
                base.OnAwake();
                // New stages wait for a reset by default, so consuming one stage does not flow
                // straight into the next.
                WaitForResetBeforeStart.Value = true;
                ConsumeTime.Value = 2f;
            }
        }
    }
}
