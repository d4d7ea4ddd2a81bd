using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
    /// <summary>
    /// A progression event
    /// </summary>
    public static class GA_Progression
    {
        /// <summary>
        /// Creates a new event.
        /// </summary>
        /// <param name="progressionStatus">Used to state whether this is a start, fail or complate event</param>
        /// <param name="progression01">Unique name for the event you wish to track per user</param>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            // progression02 and progression03 are passed as null.
            CreateEvent(progressionStatus, progression01, null, null, null);
        }

        /// <summary>
        /// Creates a new event.
        /// </summary>
        /// <param name="progressionStatus">Used to state whether this is a start, fail or complate event</param>
        /// <param name="progression01">First unique name for the event you wish to track per user</param>
        /// <param name="progression02">Second unique name for the event you wish to track per user</param>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02)
        {
            // progression03 is passed as null.
            CreateEvent(progressionStatus, progression01, progression02, null, null);
        }

        /// <summary>
        /// Creates a new event.
        /// </summary>
        /// <param name="progressionStatus">Used to state whether this is a start, fail or complate event</param>
        /// <param name="progression01">First unique name for the event you wish to track per user</param>
        /// <param name="progression02">Second unique name for the event you wish to track per user</param>
        /// <param name="progression03">Third unique name for the event you wish to track per user</param>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
        {
            CreateEvent(progressionStatus, progression01, progression02, progression03, null);
        }

        /// <summary>
        /// Creates a progression event with a score
        /// </summary>
        /// <param name="progressionStatus">Used to state whether this is a start, fail or complate event</param>
        /// <param name="progression01">Unique name for the event you wish to track per user</param>
        /// <param name="score">The score for this progression event</param>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, int score)
        {
            // Scored, with progression02 and progression03 as null.
            CreateEvent(progressionStatus, progression01, null, null, score);
        }

        /// <summary>
        /// Creates a progression event with a score
        /// </summary>
        /// <param name="progressionStatus">Used to state whether this is a start, fail or complate event</param>
        /// <param name="progression01">First unique name for the event you wish to track per user</param>
        /// <param name="progression02">Second unique name for the event you wish to track per user</param>
        /// <param name="score">The score for this progression event</param>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, int score)
        {
            // Scored, with progression03 as null.
            CreateEvent(progressionStatus, progression01, progression02, null, score);
        }

        /// <summary>
        /// Creates a progression event with a score
        /// </summary>
        /// <param name="progressionStatus">Used to state whether this is a start, fail or complate event</param>
        /// <param name="progression01">First unique name for the event you wish to track per user</param>
        /// <param name="progression02">Second unique name for the event you wish to track per user</param>
        /// <param name="progression03">Third unique name for the event you wish to track per user</param>
        /// <param name="score">The score for this progression event</param>
        public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
        {
            // All three tiers and the score are forwarded together.
            CreateEvent(progressionStatus, progression01, progression02, progression03, score);
        }

        /// <summary>
        /// Unused tiers arrive as null. A null score sends a plain progression event, while a score
        /// of 0 still goes through the scored call.
        /// </summary>
        private static void CreateEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int? score)
        {
            // Only a null score takes the unscored call; negative and zero scores are passed on
            // unchanged.
            if (score.HasValue)
            {
                GA_Wrapper.AddProgressionEventWithScore(progressionStatus, progression01, progression02, progression03, score.Value);
            }
            else
            {
                GA_Wrapper.AddProgressionEvent(progressionStatus, progression01, progression02, progression03);
            }
        }
    }
}
