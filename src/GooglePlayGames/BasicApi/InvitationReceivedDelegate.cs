using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>Listener which is notified when an invitation is received.</summary>
    ///
    /// <param name="invitation">Invitation.</param>
    /// <param name="shouldAutoAccept">If true, the game should launch its invitation UI immediately.
    ///        If false (automatching case), the game should show the user an in-game popup that
    ///        informs the user that an invitation has been received and gives them the option of
    ///        accepting or declining it.</param>
    /// <seealso cref="InvitationReceivedDelegate"/>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
                                                    bool shouldAutoAccept);
}
