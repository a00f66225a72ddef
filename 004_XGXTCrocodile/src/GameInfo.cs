using System.Collections.Generic;

namespace XGXTCrocodile
{
    /// <summary>
    /// A game, known by the table names that only its GXT files have.
    /// </summary>
    public class GameInfo
    {
        /// <summary>
        /// No game.
        /// </summary>
        public static readonly GameInfo Empty = new GameInfo(string.Empty);

        /// <summary>
        /// The known games.
        /// </summary>
        public static readonly List<GameInfo> AllGamesInfos = new List<GameInfo>
        {
            new GameInfo("GTA San Andreas", "INTRO1", "SWEET1", "RYDER1", "SMOKE1", "STRAP1", "CESAR1", "TRUTH1", "WUZI1", "ZERO1"),
            new GameInfo("GTA Vice City", "COL1", "COL2", "LAW1", "LAW2", "BARON1")
        };

        private readonly string[] _uniqueTableNames;

        public GameInfo(string name, params string[] uniqueTableNames)
        {
            Name = name;
            _uniqueTableNames = uniqueTableNames;
        }

        public string Name { get; private set; }

        public bool IsEmpty { get { return string.IsNullOrEmpty(Name); } }

        /// <summary>
        /// Counts this game's unique table names that the given tables hold.
        /// </summary>
        public int MatchUniqueTableNames(List<GXTTable> tables)
        {
            int match = 0;
            foreach (string name in _uniqueTableNames)
                if (tables.Exists(t => t.Name == name))
                    match++;
            return match;
        }
    }
}
