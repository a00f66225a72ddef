/*
 * Reads three files named on the command line and prints what each holds. For the settings file it
 * prints the language, brightness, mouse sensitivity and foot key bindings. For the GXT file it
 * prints the game, the table count, the encoding and the tables matching a name. For the fourth
 * file it prints its size and hashes.
 */
using System;
using System.Collections.Generic;
using XGXTCrocodile;
using XModdingUtils.GTASA;
using XSystem.IO;

// Usage: Example.exe <gta_sa.set> <a GXT file> <table name> <any file>
class Program
{
    static void Main(string[] args)
    {
        UserSettings settings = new UserSettings();
        settings.Open(args[0]);
        Console.WriteLine("Language: {0}, brightness: {1}, mouse sensitivity: {2}", settings.Language, settings.DisplaySetup_Brightness, settings.MouseSettings_MouseSensitivity);
        foreach (KeyValuePair<KeysInfo.FootKeys, string[]> binding in settings.ControllerSetup_FootKeys)
        {
            string name;
            // When an action has no display name, name stays null and prints as empty.
            KeysInfo.FootKeyNames.TryGetValue(binding.Key, out name);
            Console.WriteLine("  {0} ({1}): {2}", binding.Key, name, UserSettings.JoinKeys(", ", binding.Value));
        }

        GXT gxt = new GXT();
        gxt.Open(args[1]);
        Console.WriteLine("GXT: {0}, {1} tables, {2}", gxt.Game.IsEmpty ? "unknown game" : gxt.Game.Name, gxt.Tables.Count, gxt.EncodingType);
        // The search starts at index 0, moves down, ignores case and does not require an exact
        // match; the GXT must be opened before it.
        TableSearchInfo search = new TableSearchInfo(gxt, args[2], 0, Directions.Down, true, false);
        // FindNext is called again until it returns null.
        for (GXTTable table = (GXTTable)search.FindNext(); table != null; table = (GXTTable)search.FindNext())
            Console.WriteLine("  found table {0}", table.Name);

        Console.WriteLine("{0}: {1}, MD5 {2}, SHA1 {3}", args[3], XFile.GetSizeDetails((ulong)XFile.GetFileSize(args[3])), XFile.GetMD5Value(args[3]), XFile.GetSHA1Value(args[3]));
    }
}
