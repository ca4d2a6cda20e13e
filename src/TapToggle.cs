/*
 * Latches on after a quick tap. A press released within Interval seconds turns the output on, and
 * the next press turns it off. Timing uses wall-clock UTC rather than frame time.
 */
using System;

namespace FenrefenEngine
{
    public class TapToggle : IInputNode<bool>
    {
        public readonly IInputNode<bool> Source;

        private bool _active;
        private DateTime _tapStart;
        private bool _lastState;

        public float Interval { get; set; } = 0.2f;

        public TapToggle(IInputNode<bool> source, float interval = 0.2f)
        {
            this.Source = source;
            this.Interval = interval;
        }

        public bool? Evaluate(in InputEvaluationContext context)
        {
            bool? tap = Source?.Evaluate(in context);
            // While the source yields null, an active toggle still reports true and an inactive
            // one reports null. The edge state is left unchanged in both cases.
            if (tap == null) return _active ? true : (bool?)null;

            // On a rising edge, an active toggle switches off at once and starts no timing. An
            // inactive toggle instead records the press time.
            if (tap.Value && !_lastState)
            {
                if (_active) _active = false;
                else _tapStart = DateTime.UtcNow;
            }
            else if (!tap.Value && _lastState && !_active && (DateTime.UtcNow - _tapStart).TotalSeconds <= Interval)
            {
                // For example, with Interval 0.2, a press at t=0 released at t=0.15 activates the
                // toggle; a release at t=0.3 does not.
                _active = true;
            }

            _lastState = tap.Value;
            return _active;
        }

        public void ResetNode()
        {
            _active = false;
            _lastState = false;
            Source?.ResetNode();
        }
    }
}
