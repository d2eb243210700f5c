using System;

namespace GooglePlayGames
{
    /// <summary>Callback for ReportProgress.</summary>
    ///
    /// <param name="id">Id of achievement to increment")</param>
    /// <param name="progress">Same as for AddToAchievements.</param>
    /// <param name="callback">Same as for AddToAchievements.</param>
    internal delegate void ReportProgress(string id, double progress,
                                          Action<bool> callback);
}
