using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    /// <summary>
    /// The Design event. Used to track custom game events
    /// </summary>
    public static class GA_Design
    {
        /// <summary>
        /// Creates a new event without a value
        /// </summary>
        /// <param name="eventName">Unique name for the event you wish to track per user</param>
        public static void NewEvent(string eventName)
        {
            // Goes through the null path, so no value is attached.
            CreateNewEvent(eventName, null);
        }

        /// <summary>
        /// Creates a new event with a value
        /// </summary>
        /// <param name="eventName">Unique name for the event you wish to track per user</param>
        /// <param name="eventValue">Numeric value for the event</param>
        public static void NewEvent(string eventName, float eventValue)
        {
            CreateNewEvent(eventName, eventValue);
        }

        /// <summary>
        /// A null value sends the event without a value, so a value of 0 is still sent as a real
        /// value.
        /// </summary>
        private static void CreateNewEvent(string eventName, float? eventValue)
        {
            if (eventValue.HasValue)
            {
                GA_Wrapper.AddDesignEvent(eventName, eventValue.Value);
            }
            else
            {
                GA_Wrapper.AddDesignEvent(eventName);
            }
        }
    }
}
