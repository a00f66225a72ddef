namespace XGXTCrocodile
{
    /// <summary>
    /// A table of a GXT file.
    /// </summary>
    public class GXTTable
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="name">The table's name.</param>
        public GXTTable(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The table's name.
        /// </summary>
        public string Name { get; private set; }
    }
}
