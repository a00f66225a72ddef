namespace XModdingUtils.GTASA
{
    /// <summary>
    /// Contract for a file-backed document that can be reset to empty, loaded from a path, and
    /// written back.
    /// </summary>
    public interface IReadWriteable
    {
        bool IsEmpty { get; }
        string FilePath { get; }
        bool New();
        bool Open(string filePath);
        bool Save();
        bool SaveAs(string filePath);
    }
}
