using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace XGXTCrocodile
{
    /// <summary>
    /// A GXT file: its encoding, its tables and the game that it belongs to.
    /// </summary>
    public class GXT
    {
        /// <summary>
        /// Occurs when the game of the opened tables can't be recognised. Handlers may set
        /// <see cref="UnableToRecogniseGameEventArgs.Output"/>.
        /// </summary>
        public event EventHandler<UnableToRecogniseGameEventArgs> UnableToRecogniseGame;

        public GXT()
        {
            Tables = new List<GXTTable>();
            Game = GameInfo.Empty;
        }

        /// <summary>
        /// The tables, in file order.
        /// </summary>
        public List<GXTTable> Tables { get; private set; }

        public EncodingType EncodingType { get; private set; }

        /// <summary>
        /// The game that the tables belong to.
        /// </summary>
        public GameInfo Game { get; private set; }

        /// <summary>
        /// Opens a GXT file that begins with its version: reads its tables and recognises its game.
        /// </summary>
        /// <param name="filePath">The GXT file's path.</param>
        public void Open(string filePath)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(filePath)))
            {
                EncodingType = Vault.GetEncodingType(reader.ReadInt32());
                reader.ReadBytes(4); // TABL
                int count = reader.ReadInt32() / 12;
                Tables.Clear();
                for (int i = 0; i < count; i++)
                {
                    Tables.Add(new GXTTable(Encoding.ASCII.GetString(reader.ReadBytes(8)).TrimEnd('\0')));
                    reader.ReadInt32(); // the table's offset
                }
            }
            Game = Vault.RecogniseGame(Tables, this);
        }

        internal void OnUnableToRecogniseGame(UnableToRecogniseGameEventArgs e)
        {
            if (UnableToRecogniseGame != null)
                UnableToRecogniseGame(this, e);
        }
    }
}
