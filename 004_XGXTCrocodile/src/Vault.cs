using System;
using System.Collections.Generic;
using System.Text;

namespace XGXTCrocodile
{
    public enum EncodingType : int
    {
        Enc_8_bit = 0,
        Enc_16_bit = 1
    };

    /// <summary>
    /// A bunch of static helper classes.
    /// </summary>
    public class Vault
    {
        /// <summary>
        /// Returns the <see cref="EncodingType"/> from the given GXT <see cref="Tag"/> 
        /// <c>version</c> value.
        /// </summary>
        /// <param name="version">The GXT version.</param>
        /// <returns>Returns the <see cref="EncodingType"/> from the given GXT <see cref="Tag"/> 
        /// <c>version</c> value.</returns>
        public static EncodingType GetEncodingType(int version)
        {
            // Any version other than these two values is read as 16-bit, so GetVersion on the
            // result need not give back the same number.
            if (version == 524292) { return EncodingType.Enc_8_bit; }
            else if (version == 1048580) { return EncodingType.Enc_16_bit; }
            else { return EncodingType.Enc_16_bit; } //it is 16-bit by default
        }

        /// <summary>
        /// Returns the GXT Version value for the given <see cref="EncodingType"/>.
        /// </summary>
        /// <param name="encodingType">The <see cref="EncodingType"/>.
        /// <remarks>
        /// it's <see cref="EncodingType.Enc_16_bit"/> if the given parameter 
        /// is invalid.
        /// </remarks>
        /// </param>
        /// <returns>Returns the GXT Version value for the given <see cref="EncodingType"/>.</returns>
        public static int GetVersion(EncodingType encodingType)
        {
            // Only the 8-bit type maps to its own value; every other enum value, including
            // undefined casts, gives the 16-bit version.
            if (encodingType == EncodingType.Enc_8_bit) { return 524292; }

            return 1048580;
        }

        /// <summary>
        /// Given a value and its total count this function returns the perctage of value.
        /// </summary>
        /// <param name="value">The value as <see cref="long"/></param>
        /// <param name="maxValue">The value of total count/value as <see cref="long"/></param>
        /// <returns>The percentage in the range 0-100</returns>
        public static int GetPercentage(long value, long maxValue)
        {
            // Integer division truncates, e.g. 2 of 3 gives 66. A zero maxValue throws, and value
            // * 100 can overflow long for huge inputs.
            return (int)((value * 100) / maxValue);
        }

        /// <summary>
        /// Recognises the game, to which the given tables belong.
        /// </summary>
        /// <param name="tables">The parsed tables.</param>
        /// <returns>
        /// Returns <see cref="GameInfo.Empty"/> if no game was recognised. If a match
        /// was found then its <see cref="GameInfo"/> is returned.
        /// </returns>
        internal static GameInfo RecogniseGame(List<GXTTable> tables, GXT gxt)
        {
            List<GameInfo> gamesInfos = GameInfo.AllGamesInfos;
            int lastMatch = 0;
            GameInfo game = GameInfo.Empty;
            // Only a strictly higher count replaces the pick, so on a tie the earlier game in the
            // list wins, and a game matching zero names is never chosen.
            for (int i = 0; i < gamesInfos.Count; i++)
            {
                int match = gamesInfos[i].MatchUniqueTableNames(tables);
                if (match > lastMatch)
                {
                    lastMatch = match;
                    game = gamesInfos[i];
                }
            }
            // The event is raised only when no game matched any name, letting handlers choose the
            // game; their Output is returned as is.
            if (game.IsEmpty) //unable to recognise game
            {
                UnableToRecogniseGameEventArgs eventArgs = new UnableToRecogniseGameEventArgs(game);
                gxt.OnUnableToRecogniseGame(eventArgs);
                game = eventArgs.Output;
            }
            return game;
        }
        /// <summary>
        /// Returns the mostly used encoding that will be used for decoding and encoding.
        /// </summary>
        /// <returns>Returns the mostly used encoding that will be used for decoding and encoding.</returns>
        public static Encoding GetEncoding ()
        {
            // Code page 1252 is a single-byte Windows encoding used for all text handled through
            // this helper.
            return Encoding.GetEncoding(1252);
        }
    }
}
