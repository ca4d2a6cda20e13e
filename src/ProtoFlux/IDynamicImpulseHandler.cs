using System.Threading.Tasks;

namespace FenrefenEngine.ProtoFlux
{
    /// <summary>
    /// A class that handles DynamicImpulseReceiver triggers.
    /// </summary>
    public interface IDynamicImpulseHandler
    {
        /// <summary>
        /// Triggers any <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see> with the target tag.
        /// Uses a custom execution context, as one wasn't provided by the user.
        /// </summary>
        /// <param name="hierarchy">
        /// The root slot of the hierarchy with the <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see>
        /// that we want to trigger.
        /// </param>
        /// <param name="tag">The tag to search for in the hierarchy.</param>
        /// <param name="excludeDisabled">Whether or not to exclude disabled receivers.</param>
        /// <param name="sourceContext">Optional. The execution context to use.</param>
        /// <returns>The number of receivers that were triggered successfully.</returns>
        int TriggerDynamicImpulse(Slot hierarchy, string tag, bool excludeDisabled, FenrefenEngineContext sourceContext = null);

        /// <summary>
        /// Triggers any <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see> with the target tag, and passes an
        /// argument to them. Uses a custom execution context, as one wasn't provided by the user.
        /// </summary>
        /// <param name="hierarchy">
        /// The root slot of the hierarchy with the <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see>
        /// that we want to trigger.
        /// </param>
        /// <param name="tag">The tag to search for in the hierarchy.</param>
        /// <param name="excludeDisabled">Whether or not to exclude disabled receivers.</param>
        /// <param name="argument">The argument to provide to the receivers.</param>
        /// <param name="sourceContext">Optional. The execution context to use.</param>
        /// <typeparam name="T">The type of the argument to provide to the receivers.</typeparam>
        /// <returns>The number of receivers that were triggered successfully.</returns>
        int TriggerDynamicImpulseWithArgument<T>(Slot hierarchy, string tag, bool excludeDisabled, T argument, FenrefenEngineContext sourceContext = null);

        /// <summary>
        /// An async version of TriggerDynamicImpulse. Triggers any
        /// <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see> with the target tag.
        /// Doesn't count receiver triggers as successful if waiting async loses control of the execution context.
        /// </summary>
        /// <param name="hierarchy">
        /// The root slot of the hierarchy with the <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see>
        /// that we want to trigger.
        /// </param>
        /// <param name="tag">The tag to search for in the hierarchy.</param>
        /// <param name="excludeDisabled">Whether or not to exclude disabled receivers.</param>
        /// <param name="sourceContext">Optional. The execution context to use.</param>
        /// <returns>
        /// A Task for the number of <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see>
        /// that were triggered successfully.
        /// </returns>
        Task<int> TriggerAsyncDynamicImpulse(Slot hierarchy, string tag, bool excludeDisabled, FenrefenEngineContext sourceContext = null);

        /// <summary>
        /// An async version of TriggerDynamicImpulse. Triggers any
        /// <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see> with the target tag.
        /// Doesn't count receiver triggers as successful if waiting async loses control of the execution context.
        /// </summary>
        /// <param name="hierarchy">
        /// The root slot of the hierarchy with the <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see>
        /// that we want to trigger.
        /// </param>
        /// <param name="tag">The tag to search for in the hierarchy.</param>
        /// <param name="excludeDisabled">Whether or not to exclude disabled receivers.</param>
        /// <param name="argument">The argument to provide to the receivers.</param>
        /// <param name="sourceContext">Optional. The execution context to use.</param>
        /// <typeparam name="T">The type of the argument to provide to the receivers.</typeparam>
        /// <returns>
        /// A Task for the number of <see cref="DynamicImpulseReceiver">DynamicImpulseReceivers</see>
        /// that were triggered successfully.
        /// </returns>
        Task<int> TriggerAsyncDynamicImpulseWithArgument<T>(Slot hierarchy, string tag, bool excludeDisabled, T argument, FenrefenEngineContext sourceContext = null);
    }
}
