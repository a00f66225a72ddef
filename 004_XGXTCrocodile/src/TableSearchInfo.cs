using System;

namespace XGXTCrocodile
{
    /// <summary>
    /// Search information for tables.
    /// </summary>
    public class TableSearchInfo : SearchInfo
    {
        private string SearchTableName;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="gxt">The GXT whose tables are searched.</param>
        /// <param name="tableName">The name of the table you want to search.</param>
        /// <param name="startIndex">the index where you want to begin the search.</param>
        /// <param name="direction">the direction in which the search should be conducted,i.e. Up or Down</param>
        /// <param name="ignoreCase">true to ignore the case of the strings in the search.</param>
        /// <param name="matchExactly">true if the search should be done for exact match</param>
        public TableSearchInfo(GXT gxt, string tableName, int startIndex, Directions direction, bool ignoreCase, bool matchExactly) : base(gxt, startIndex, direction, ignoreCase, matchExactly)
        {
            SearchTableName = tableName;
        }

        /// <summary>
        /// Finds the next search item.
        /// </summary>
        /// <returns>Returns the next search item as an object. You must cast it back to Table.</returns>
        public override object FindNext()
        {
            if (_direction == Directions.Down || _direction == Directions.Forward)
            {
                // A negative start, such as -1 left by an upward search that ran off the top, is
                // clamped so the loop begins at the first table.
                if (_startIndex < 0)
                {
                    _startIndex = 0; //just the safest!
                }
                
                // The cursor is left one past the match, so the next call resumes after it instead
                // of returning the same table again.
                for (int i = _startIndex; i < GXTFile.Tables.Count; i++)
                {
                    if (Compare(GXTFile.Tables[i].Name))
                    {
                        _startIndex = i + 1;
                        hasFoundAndChangedStartIndex = true;
                        return GXTFile.Tables[i];
                    }
                }
            }
            else if (_direction == Directions.Up)
            {
                // Clamps an index left past the end by a downward search; on an empty file this
                // becomes -1 and the loop does not run.
                if (_startIndex >= GXTFile.Tables.Count)
                {
                    _startIndex = GXTFile.Tables.Count - 1; //just the safest!
                }
                for (int i = _startIndex; i >= 0; i--)
                {
                    if (Compare(GXTFile.Tables[i].Name))
                    {
                        // Leaving the cursor at -1 after a match on the first table ends the next
                        // upward search with no result unless the direction changes.
                        _startIndex = i - 1;
                        hasFoundAndChangedStartIndex = true;
                        return GXTFile.Tables[i];
                    }
                }
            }
            // Null is returned when nothing matches or the direction is neither down, forward nor
            // up; the cursor is unchanged then.
            return null;
        }

        private bool Compare(string name)
        {
            if (MatchExactly)
            {
                return string.Compare(name, SearchTableName, StringComparision) == 0;
            }
            else //find any section of the string that contains the searched string
            {
                // Substring mode matches when the searched name appears anywhere, e.g. "MAIN"
                // finds a table named "XMAIN1".
                return name.IndexOf(SearchTableName, StringComparision) != -1; 
            }
        }
    }
}
