/*
 * Reads one mouse button's held state as a boolean input, returning null when the button property
 * is missing or blocked, and registering it when the context requests.
 */
namespace FenrefenEngine
{
    public class MouseButtonInputSource : IInputNode<bool>
    {
        private Digital _cachedKey;

        public MouseButton Button { get; private set; }

        public MouseButtonInputSource(MouseButton button)
        {
            this.Button = button;
        }

        public bool? Evaluate(in InputEvaluationContext context)
        {
            // The property is looked up once and cached; a null result stays null, so the lookup
            // is retried on the next evaluation.
            if (_cachedKey is null)
                _cachedKey = context.group.InputInterface.Mouse?[Button];

            if (_cachedKey is null)
                return null;

            if (context.group.Block.IsBlocked<MouseBlock>((b) => b.IsBlocked(MouseBlock.Block.Buttons)))
                return null;
            
            if (context.group.Block.IsPropertyBlocked(_cachedKey))
                return null;

            if (context.ShouldRegisterBlocks)
                context.group.Block.RegisterProperty(_cachedKey, context.ShouldRegisterGroupBlocks);
            return _cachedKey.Held;
        }

        public void ResetNode()
        {
        }
    }
}
