namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Possible milestone states.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// This is not the current milestone for the quest.
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// Status of the quest milestone when the player hasn't yet completed
        /// the quest.
        /// </summary>
        NotCompleted = 2,

        /// <summary>
        /// Status of the quest milestone when the player has completed the
        /// quest, but has not yet claimed the reward.
        /// </summary>
        CompletedNotClaimed = 3,

        /// <summary>
        /// Status of the quest milestone after the player has completed
        /// the quest and claimed the reward.
        /// </summary>
        Claimed = 4
    }
}
