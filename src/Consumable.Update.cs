using Elements.Core;

namespace FenrefenEngine
{
    public partial class Consumable
    {
        // How many updates pass between the checks for a start while nobody consumes.
        private const int START_CHECK_INTERVAL = 5;

        /// <summary>
        /// Run by each user for themselves: the local user starts consuming when their head comes
        /// within the start threshold (Radius times StartHysteresis) of the reference point, keeps
        /// consuming while it stays within Radius, and stops once it leaves, which also ends a wait
        /// for reset. MustBeHolding needs the item held by someone; unless CanFeedToOthers, only
        /// its holder may consume it. Another user's consumption is left to them.
        /// </summary>
        private void UpdateConsumingUser()
        {
            User consumer = CurrentlyConsumingUser.Target;
            if (consumer != null && consumer != LocalUser)
            {
                return;
            }
            Stage stage = CurrentStage;
            if (stage == null)
            {
                if (consumer != null)
                {
                    CurrentlyConsumingUser.Target = null;
                }
                return;
            }
            if (consumer == null && --_updatesUntilNextCheck > 0)
            {
                return;
            }
            _updatesUntilNextCheck = START_CHECK_INTERVAL;
            float radius = Slot.LocalScaleToGlobal(Radius.Value);
            UserRoot root = LocalUserRoot;
            User holder = Slot.ActiveUser;
            bool allowed = root != null && (!MustBeHolding.Value || holder != null) && (CanFeedToOthers.Value || holder == null || holder == LocalUser);
            float distance = allowed ? MathX.Distance(root.HeadPosition, CurrentReferencePoint.GlobalPosition) : float.MaxValue;
            if (consumer == null)
            {
                if (distance <= radius * StartHysteresis.Value)
                {
                    StartConsuming();
                    UpdateConsuming(stage);
                }
            }
            else if (distance > radius)
            {
                StopConsuming(stage);
            }
            else
            {
                UpdateConsuming(stage);
            }
        }
    }
}
