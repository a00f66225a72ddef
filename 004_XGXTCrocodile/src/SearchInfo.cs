using System;

namespace XGXTCrocodile
{
    /// <summary>
    /// The directions in which a search is conducted.
    /// </summary>
    public enum Directions
    {
        Up,
        Down,
        Forward
    }

    /// <summary>
    /// The base of the searches through a GXT file.
    /// </summary>
    public abstract class SearchInfo
    {
        protected int _startIndex;
        protected Directions _direction;
        protected bool hasFoundAndChangedStartIndex;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="gxt">The GXT that is searched.</param>
        /// <param name="startIndex">the index where you want to begin the search.</param>
        /// <param name="direction">the direction in which the search should be conducted.</param>
        /// <param name="ignoreCase">true to ignore the case of the strings in the search.</param>
        /// <param name="matchExactly">true if the search should be done for exact match</param>
        protected SearchInfo(GXT gxt, int startIndex, Directions direction, bool ignoreCase, bool matchExactly)
        {
            GXTFile = gxt;
            _startIndex = startIndex;
            _direction = direction;
            MatchExactly = matchExactly;
            StringComparision = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        }

        /// <summary>
        /// The GXT that is searched.
        /// </summary>
        public GXT GXTFile { get; private set; }

        /// <summary>
        /// true if the search is done for an exact match.
        /// </summary>
        public bool MatchExactly { get; private set; }

        /// <summary>
        /// The comparison that the search uses.
        /// </summary>
        public StringComparison StringComparision { get; private set; }

        /// <summary>
        /// Finds the next search item.
        /// </summary>
        /// <returns>Returns the next search item, or null.</returns>
        public abstract object FindNext();
    }
}
