/*
 * Writes small GXT files holding only a version, a "TABL" index and zero-padded table names, then
 * opens them with GXT. The tests check the table order, the encoding, game recognition, the table
 * search and the Vault helpers. Open deletes the temporary file once GXT.Open returns, so the
 * tests only see what was loaded during that call. FindAll keeps calling FindNext on one
 * TableSearchInfo until it gives null, and collects the names in the order they were found.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using XGXTCrocodile;
using Xunit;

namespace IMGManager.Tests
{
    public class GXTTests
    {
        private static GXT Open(int version, params string[] tableNames)
        {
            return Open(version, null, tableNames);
        }

        /// <summary>
        /// When chosenGame is null, no handler is attached to UnableToRecogniseGame.
        /// </summary>
        private static GXT Open(int version, GameInfo chosenGame, params string[] tableNames)
        {
            string path = Path.GetTempFileName();
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(version);
                w.Write(Encoding.ASCII.GetBytes("TABL"));
                // Each index entry is 8 name bytes plus a 4-byte int, so four tables give 48.
                w.Write(tableNames.Length * 12);
                for (int i = 0; i < tableNames.Length; i++)
                {
                    // Names are zero-padded to 8 bytes; a name longer than 8 bytes would make
                    // CopyTo throw.
                    byte[] name = new byte[8];
                    Encoding.ASCII.GetBytes(tableNames[i]).CopyTo(name, 0);
                    w.Write(name);
                    // Nothing is written after the index, so these offsets are only distinct
                    // values.
                    w.Write(1000 + i);
                }
            }
            GXT gxt = new GXT();
            if (chosenGame != null)
                gxt.UnableToRecogniseGame += (s, e) => e.Output = chosenGame;
            gxt.Open(path);
            File.Delete(path);
            return gxt;
        }

        private static List<string> FindAll(TableSearchInfo search)
        {
            List<string> found = new List<string>();
            GXTTable table;
            // The cast assumes that every search result is a GXTTable.
            while ((table = (GXTTable)search.FindNext()) != null)
                found.Add(table.Name);
            return found;
        }

        [Fact]
        public void Open_ReadsTablesInOrder_AndRecognisesTheGame()
        {
            GXT gxt = Open(524292, "MAIN", "INTRO1", "SWEET1", "COL1");

            Assert.Equal(new[] { "MAIN", "INTRO1", "SWEET1", "COL1" }, gxt.Tables.ConvertAll(t => t.Name));
            Assert.Equal(EncodingType.Enc_8_bit, gxt.EncodingType);
            // An 8-bit file with these four tables is expected to match the first entry of
            // AllGamesInfos.
            Assert.Same(GameInfo.AllGamesInfos[0], gxt.Game);
        }

        [Fact]
        public void Open_LetsTheEventChooseWhenNoGameMatches()
        {
            GameInfo mine = new GameInfo("Mine");
            // No game matches a 16-bit file holding MAIN and OTHER, so the handler's pick is used.
            // Without a handler, Game comes back empty rather than null.
            Assert.Same(mine, Open(1048580, mine, "MAIN", "OTHER").Game);
            Assert.True(Open(1048580, "MAIN").Game.IsEmpty);
        }

        [Fact]
        public void FindNext_SearchesDownAndUp_ExactlyOrBySubstring_WithOrWithoutCase()
        {
            GXT gxt = Open(1048580, "MAIN", "XMAIN1", "main2", "OTHER");

            // A start outside the list, here -5 going down or 99 going up, still covers every
            // table. Up gives the matches in reverse order. Only the calls whose fifth argument is
            // true let XMAIN1 match "main".
            Assert.Equal(new[] { "MAIN", "XMAIN1", "main2" }, FindAll(new TableSearchInfo(gxt, "main", -5, Directions.Down, true, false)));
            Assert.Equal(new[] { "main2" }, FindAll(new TableSearchInfo(gxt, "main", 0, Directions.Forward, false, false)));
            Assert.Equal(new[] { "MAIN" }, FindAll(new TableSearchInfo(gxt, "MAIN", 0, Directions.Down, false, true)));
            Assert.Equal(new[] { "main2", "XMAIN1", "MAIN" }, FindAll(new TableSearchInfo(gxt, "MAIN", 99, Directions.Up, true, false)));
            // Starting at index 3, which is OTHER and the last table, and going down finds
            // nothing.
            Assert.Empty(FindAll(new TableSearchInfo(gxt, "MAIN", 3, Directions.Down, false, false)));
        }

        [Fact]
        public void Vault_MapsVersionsAndEncodingTypes()
        {
            Assert.Equal(EncodingType.Enc_8_bit, Vault.GetEncodingType(524292));
            Assert.Equal(EncodingType.Enc_16_bit, Vault.GetEncodingType(1048580));
            // A version that is neither known value, such as 7, is still treated as 16-bit.
            Assert.Equal(EncodingType.Enc_16_bit, Vault.GetEncodingType(7));
            Assert.Equal(524292, Vault.GetVersion(EncodingType.Enc_8_bit));
            Assert.Equal(1048580, Vault.GetVersion(EncodingType.Enc_16_bit));
            // Two of three gives 66, so the percentage is truncated rather than rounded.
            Assert.Equal(66, Vault.GetPercentage(2, 3));
            // Code page 1252 is Windows Latin-1.
            Assert.Equal(1252, Vault.GetEncoding().CodePage);
        }
    }
}
