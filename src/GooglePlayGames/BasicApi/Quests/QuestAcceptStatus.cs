namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Status of QuestManager.Accept operation.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// Accept succeeded.
        /// </summary>
        Success = 0,

        /// <summary>
        /// An invalid input is provided (such as a null quest id).
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// An internal error occurred.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The current player is not authorized to take this action. This
        /// may be because they're not logged in, or they're not the quest
        /// creator and therefore can't change its state.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The accept operation timed out.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// Specified quest is no longer available.
        /// </summary>
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// Specified quest hasn't started yet.
        /// </summary>
        QuestNotStarted = 6
    }
}
