using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The client which interfaces with the events service.
    ///
    /// <para>Events are any points that are interesting to the developer to keep track
    /// of. Event progress has a 1-1 correspondence with Steps -- increment progress by
    /// 5 for killing an enemy and progress is increased by 5 steps.
    /// </para>
    ///
    /// <para>Each event belongs to a specific game and the values accessed and manipulated
    /// by this class are only accessible to the game it belongs to.
    /// </para>
    ///
    /// <para>Events may be incremented locally or the game may be forced to synchronize
    /// with the server. Most games can rely on event syncing as it occurs in a timely
    /// basis.</para>
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetch all events.
        ///
        /// <para>The callback is invoked with the FetchAll result, which contains
        /// the status of the request and details about the events if the request
        /// is successful.</para>
        /// </summary>
        void
            FetchAllEvents(DataSource source,
                           Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>Fetches the event with the specified id.
        /// </summary>
        /// <remarks>The callback is where you receive information like Sucesss/Fail as such information is not returned.
        /// The eventID is not needed when retrieving data, just the IEvent you made from the callback.</remarks>
        /// <param name="source">Source.</param>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="callback">Call back where you can receive event call back information.</param>
        void FetchEvent(DataSource source, string eventId,
                        Action<ResponseStatus, IEvent> callback);



        /// <summary>
        /// Increment the event with the given event id. The eventID is set up on the Google Play Game
        /// Services app
        /// </summary>
        /// <remarks>There is no need to make a call back as you won't get a call back from this method call</remarks>
        /// <param name="eventId">Event identifier given by the Google Games App</param>
        /// <param name="stepsToIncrement">Steps to increment. Sort of like step 1 in the incremental level increase</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
