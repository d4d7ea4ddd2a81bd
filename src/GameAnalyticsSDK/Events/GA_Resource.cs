using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    /// <summary>
    /// A resource event
    /// </summary>
    public static class GA_Resource
    {
        /// <summary>
        /// Creates a new event
        /// </summary>
        /// <param name="flowType">Used to state whether this resource is a sink or a source</param>
        /// <param name="currency">Fx. in-game currency</param>
        /// <param name="amount">The amount of the currency</param>
        /// <param name="itemType">Item Type = 'Power-up', 'Consumable', etc.</param>
        /// <param name="itemId">The specific item purchased, ‘Gold Sword’ etc..</param>
        public static void NewEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            // Passes all five arguments straight to the wrapper, with no checks on amount or
            // strings here.
            GA_Wrapper.AddResourceEvent(flowType, currency, amount, itemType, itemId);
        }
    }
}
