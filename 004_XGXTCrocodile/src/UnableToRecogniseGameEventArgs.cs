using System;

namespace XGXTCrocodile
{
    /// <summary>
    /// Event argument used when <see cref="GXT.UnableToRecogniseGame"/> is raised.
    /// </summary>
    public class UnableToRecogniseGameEventArgs : EventArgs
    {
        /// <summary>
        /// The GameInfo that is used as the game's info once
        /// the event handlers return.
        /// </summary>
        public GameInfo Output;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gameInfo">The game's info that should be set</param>
        public UnableToRecogniseGameEventArgs(GameInfo gameInfo)
        {
            // Handlers replace Output to supply a game's info; whatever it holds after they return
            // becomes the result.
            Output = gameInfo;
        }
    }
}
