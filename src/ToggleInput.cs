/*
 * Flips its output on each rising edge of Toggle, and SetOff forces the output off while it is
 * true. The state persists between evaluations.
 */
namespace FenrefenEngine
{
    public class ToggleInput : IInputNode<bool>
    {
        public IInputNode<bool> Toggle, SetOff;

        private bool _state;
        private bool _lastToggle;

        public ToggleInput(IInputNode<bool> toggle, IInputNode<bool> setoff = null)
        {
            this.Toggle = toggle;
            this.SetOff = setoff;
        }

        public bool? Evaluate(in InputEvaluationContext context)
        {
            bool? toggle = Toggle?.Evaluate(in context);
            bool? setoff = SetOff?.Evaluate(in context);

            // A null Toggle result clears all state, so the output starts off again once the
            // source returns a value.
            if (toggle == null)
            {
                _state = false;
                _lastToggle = false;
                return null;
            }

            if (toggle.Value && !_lastToggle)
                _state = !_state;
            // SetOff is checked after the flip, so a press and a SetOff in the same evaluation
            // leave the output off.
            if (setoff.HasValue && setoff.Value)
                _state = false;

            _lastToggle = toggle.Value;
            return _state;
        }

        public void ResetNode()
        {
            Toggle?.ResetNode();
            SetOff?.ResetNode();
            _state = false;
            _lastToggle = false;
        }
    }
}
