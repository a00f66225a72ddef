/*
 * Builds a game settings file byte by byte and checks what UserSettings reads from it. The tests
 * also cover New, the refused saves, CurrentSettingPath, JoinKeys and the agreement between the
 * key-name tables in KeysInfo.
 */
using System;
using System.IO;
using XModdingUtils.GTASA;
using Xunit;

namespace IMGManager.Tests
{
    public class GTASATests
    {
        /// <summary>
        /// Writes one 12-byte binding record starting at byte 8: key code, then key group, with the
        /// slot at offset 4 and the action at offset 8; all other bytes stay zero.
        /// </summary>
        private static void Record(byte[] file, int index, byte keyGroup, byte keyCode, byte slot, byte action)
        {
            int at = 8 + index * 12;
            file[at] = keyCode;
            file[at + 1] = keyGroup;
            file[at + 4] = slot;
            file[at + 8] = action;
        }

        [Fact]
        public void Open_ReadsBindingsAndSettings_SkippingRecordsWithoutActionOrSlot()
        {
            // Every byte is zero except the ones set below, so each setting read back comes from a
            // known offset.
            byte[] data = new byte[2900];
            Record(data, 0, 0x0, 0x41, 1, (byte)KeysInfo.FootKeys.Enter_Exit);   // both by foot and in vehicles
            // The same action in slots 1 and 2 should fill the first two key entries and leave the
            // third null.
            Record(data, 1, 0x0, 0x42, 2, (byte)KeysInfo.FootKeys.Enter_Exit);
            Record(data, 2, 0x0, 0x43, 1, (byte)KeysInfo.VehicleKeys.Horn);
            Record(data, 3, 0x0, 0x44, 0, (byte)KeysInfo.FootKeys.Jump);         // no slot
            Record(data, 4, 0x0, 0x45, 1, 0);                                     // no action
            // Mouse sensitivity takes four bytes at 2836, and brightness takes two bytes at 2848.
            BitConverter.GetBytes(77u).CopyTo(data, 2836);
            data[2840] = 0;                                                       // invert vertically
            BitConverter.GetBytes((ushort)300).CopyTo(data, 2848);
            data[2874] = (byte)UserSettings.Configurations.Joypad;
            data[2875] = (byte)UserSettings.Languages.German;
            data[2890] = 1;
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);

            UserSettings settings = new UserSettings();
            Assert.True(settings.Open(path));
            // The file is deleted right after Open, so the asserts check only what Open kept in
            // memory.
            File.Delete(path);

            string[] enterExit = settings.ControllerSetup_FootKeys[KeysInfo.FootKeys.Enter_Exit];
            Assert.False(string.IsNullOrEmpty(enterExit[0]));
            Assert.NotEqual(enterExit[0], enterExit[1]);
            Assert.Null(enterExit[2]);
            // The Enter_Exit bindings must also appear under the vehicle action, with the same
            // keys in the same slots.
            Assert.Equal(enterExit, settings.ControllerSetup_VehicleKeys[KeysInfo.VehicleKeys.Enter_Exit]);
            Assert.True(settings.ControllerSetup_VehicleKeys.ContainsKey(KeysInfo.VehicleKeys.Horn));
            Assert.False(settings.ControllerSetup_FootKeys.ContainsKey(KeysInfo.FootKeys.Jump));
            // Records 3 and 4 were dropped, leaving one foot action and two vehicle actions,
            // Enter_Exit and Horn.
            Assert.Single(settings.ControllerSetup_FootKeys);
            Assert.Equal(2, settings.ControllerSetup_VehicleKeys.Count);
            Assert.Equal(77u, settings.MouseSettings_MouseSensitivity);
            // The zero byte written at 2840 must read back as true.
            Assert.True(settings.MouseSettings_InvertMouseVertically);
            Assert.Equal(300, settings.DisplaySetup_Brightness);
            Assert.Equal(UserSettings.Configurations.Joypad, settings.ControllerSetup_Configuration);
            Assert.Equal(UserSettings.Languages.German, settings.Language);
            Assert.True(settings.DisplaySetup_Legend);
            Assert.False(settings.IsEmpty);
        }

        [Fact]
        public void New_Empties_SaveIsNotSupported_AndCurrentSettingPathIsInTheUsersDocuments()
        {
            UserSettings settings = new UserSettings();
            Assert.True(settings.New());
            Assert.True(settings.IsEmpty);
            Assert.Throws<NotSupportedException>(() => settings.Save());
            Assert.Throws<NotSupportedException>(() => settings.SaveAs("x.set"));
            // The path must lie under the user's Personal folder.
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.Personal), UserSettings.CurrentSettingPath);
        }

        [Fact]
        public void JoinKeys_SkipsEmptyKeysAndUpperCases()
        {
            // The null and empty entries are skipped and the rest are upper-cased, so a, null, "",
            // b gives "A + B".
            Assert.Equal("A + B", UserSettings.JoinKeys(" + ", new[] { "a", null, "", "b" }));
        }

        [Fact]
        public void KeysInfo_EveryActionThatAKeyNameGivesHasADisplayName()
        {
            foreach (KeysInfo.FootKeys action in KeysInfo.GXTFootKeys.Values)
                Assert.True(KeysInfo.FootKeyNames.ContainsKey(action), action.ToString());
            foreach (KeysInfo.VehicleKeys action in KeysInfo.GXTVehicleKeys.Values)
                Assert.True(KeysInfo.VehicleKeyNames.ContainsKey(action), action.ToString());
            // GXTFootKeys must have one entry for each FootKeys value.
            Assert.Equal(Enum.GetValues(typeof(KeysInfo.FootKeys)).Length, KeysInfo.GXTFootKeys.Count);
        }
    }
}
