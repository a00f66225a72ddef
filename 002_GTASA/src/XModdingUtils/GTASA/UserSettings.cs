/*
 * Reads a binary user-settings file into typed properties: key bindings from a block of fixed-size
 * records, then single settings from fixed byte offsets. Open fills two binding dictionaries by
 * resolving each record's key group and key code through the static Keys table, which is built on
 * first use and shared by every instance. It then moves the stream to set offsets and casts raw
 * bytes into the nested enums and numeric properties. CurrentSettingPath builds and caches a
 * default file location once, and CurrentUserSetting opens a fresh instance from it on every
 * access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace XModdingUtils.GTASA
{
    /// <summary>
    /// A freshly constructed instance has IsEmpty false and null binding dictionaries until New or
    /// Open is called.
    /// </summary>
    public class UserSettings : IReadWriteable
    {
        public const string STATUS = "around 85% completed, cannot save, can read though";
        /// <summary>
        /// Lookup of key group byte, then key code byte, to a display name; null until the Keys
        /// getter first builds it.
        /// </summary>
        private static Dictionary<byte, Dictionary<byte, string>> _keys;
        /// <summary>
        /// Cache for CurrentSettingPath; empty means the path has not been computed yet.
        /// </summary>
        private static string _currentSettingPath;

        static UserSettings()
        {
            _keys = null;
            _currentSettingPath = string.Empty;
        }

        public enum AntialiastingOptions
        {
            Off = 1,
            One,
            Two,
            Three
        }
        public enum Configurations
        {
            Mouse_Keys = 0,
            Joypad
        }
        public enum Languages
        {
            English = 0,
            French,
            German,
            Italian,
            Spanish
        }
        public enum RadarModes
        {
            MapsAndBlips = 0,
            BlipsOnly,
            Off
        }
        public enum RadioPlayModes
        {
            Radio = 0,
            Random,
            Sequential
        }
        public enum RadioStations
        {
            PlaybackFM = 1,
            KRose,
            KDST,
            BounceFM,
            SFUR,
            RadioLosSantos,
            RadioX,
            CSR103_9,
            KJAHWest,
            MasterSounds98_3,
            WCTRTalkRadio,
            UserTrackPlayer,
            RadioOff
        }
        public enum Resolutions
        {
            R640x480_16Bit = 1,
            R720x576_16Bit = 3,
            R800x600_16Bit = 4,
            R1024x768_16Bit = 7,
            R640x480_32Bit = 8,
            R720x576_32Bit = 10,
            R800x600_32Bit = 11,
            R1024x768_32Bit = 14
        }
        public enum VisualFXQualities
        { Low = 0, Medium, High, VeryHigh }

        /// <summary>
        /// Filled by Open: each action maps to a three-element array indexed by binding slot minus
        /// one, and slots with no readable binding stay null.
        /// </summary>
        public Dictionary<KeysInfo.FootKeys, string[]> ControllerSetup_FootKeys { get; private set; }
        public Dictionary<KeysInfo.VehicleKeys, string[]> ControllerSetup_VehicleKeys { get; private set; }
        /// <summary>
        /// True after New and false after a successful Open; a failed Open leaves it unchanged.
        /// </summary>
        public bool IsEmpty { get; private set; }

        public string FilePath { get; private set; }
        public uint MouseSettings_MouseSensitivity { get; set; }
        public bool MouseSettings_InvertMouseVertically { get; set; }
        public bool MouseSettings_SteerWithMouse { get; set; }
        public bool MouseSettings_FlyWithMouse { get; set; }

        public byte AudioSetup_Radio { get; set; }
        public byte AudioSetup_SFX { get; set; }
        public bool AudioSetup_RadioEQ { get; set; }
        public bool AudioSetup_RadioAutoTune { get; set; }
        public RadioStations AudioSetup_RadioStation { get; set; }

        public RadioPlayModes AudioSetup_UserTrackOptions_RadioPlayMode { get; set; }
        public bool AudioSetup_UserTrackOptions_AutomaticMediaScan { get; set; }

        public ushort DisplaySetup_Brightness { get; set; }
        public bool DisplaySetup_Legend { get; set; }
        public RadarModes DisplaySetup_RadarMode { get; set; }
        public bool DisplaySetup_HUDMode { get; set; }
        public bool DisplaySetup_Subtitles { get; set; }
        public bool DisplaySetup_StoreGalleryPhotos { get; set; }

        public ushort DisplaySetup_Advanced_DrawDistance { get; set; }
        public bool DisplaySetup_Advanced_FrameLimiter { get; set; }
        public bool DisplaySetup_Advanced_WideScreen { get; set; }
        public VisualFXQualities DisplaySetup_Advanced_VisualFXQuality { get; set; }
        public bool DisplaySetup_Advanced_MipMapping { get; set; }
        public AntialiastingOptions DisplaySetup_Advanced_Antialiasting { get; set; }
        public Resolutions DisplaySetup_Advanced_Resolution { get; set; }

        public Configurations ControllerSetup_Configuration { get; set; }
        public Languages Language { get; set; }
        
        /// <summary>
        /// Resets the file path, empty flag and both binding dictionaries; the scalar settings
        /// properties keep whatever values they already held.
        /// </summary>
        public bool New()
        {
            IsEmpty = true;
            FilePath = string.Empty;
            ControllerSetup_FootKeys = null;
            ControllerSetup_VehicleKeys = null;
            return true;
        }
        public bool Open(string filePath)
        {
            // Opened before the try block, so a missing or locked file throws here and there is no
            // reader for the finally block to close.
            BinaryReader str = new BinaryReader(File.OpenRead(filePath));
            try
            {
                //KeyBinds
                ControllerSetup_FootKeys = new Dictionary<KeysInfo.FootKeys, string[]>();
                ControllerSetup_VehicleKeys = new Dictionary<KeysInfo.VehicleKeys, string[]>();
                // The cast to int[] works only if the KeysInfo enums use int as their underlying
                // type; the lists are used just to test whether an action id is a defined member.
                List<int> footKeys = new List<int>((int[])Enum.GetValues(typeof(KeysInfo.FootKeys)));
                List<int> vehicleKeys = new List<int>((int[])Enum.GetValues(typeof(KeysInfo.VehicleKeys)));
                // Binding records begin at byte 8 and are read as 236 consecutive 12-byte records.
                str.BaseStream.Position = 8;
                for (int i = 0; i < 236; ++i)
                {
                    // Within a record, byte 0 is the key code, byte 1 the key group, byte 4 the
                    // slot and byte 8 the action id; the other bytes are not read.
                    byte[] data = str.ReadBytes(12);
                    byte keyCode = data[0];
                    byte keyGroup = data[1];
                    byte slot = data[4];
                    byte actionId = data[8];
                    // A zero action id or zero slot marks an unused record, which is skipped
                    // without touching the dictionaries.
                    if (actionId == 0)
                        continue;
                    if (slot == 0)
                        continue;
                    Dictionary<byte, string> groupKeys;
                    string key;
                    // Records whose group or code is absent from the Keys table are dropped
                    // silently, so that slot stays null in the result.
                    if (Keys.TryGetValue(keyGroup, out groupKeys) && groupKeys.TryGetValue(keyCode, out key))
                    {
                        string[] keyMoves;
                        // The two membership checks are independent, so an id defined in both
                        // KeysInfo enums is stored in both dictionaries.
                        if (footKeys.Contains(actionId))
                        {
                            if (!ControllerSetup_FootKeys.TryGetValue((KeysInfo.FootKeys)actionId, out keyMoves))
                                keyMoves = new string[3];
                            // Slots are one-based; for example slot 2 writes index 1, and a later
                            // record for the same action and slot overwrites the earlier key.
                            keyMoves[slot - 1] = key;
                            ControllerSetup_FootKeys[(KeysInfo.FootKeys)actionId] = keyMoves;
                        }
                        if (vehicleKeys.Contains(actionId))
                        {
                            if (!ControllerSetup_VehicleKeys.TryGetValue((KeysInfo.VehicleKeys)actionId, out keyMoves))
                                keyMoves = new string[3];
                            keyMoves[slot - 1] = key;
                            ControllerSetup_VehicleKeys[(KeysInfo.VehicleKeys)actionId] = keyMoves;
                        }
                    }
                }
                //MouseSettings
                str.BaseStream.Position = 2836;
                this.MouseSettings_MouseSensitivity = str.ReadUInt32();
                // The stored flag is negated, so a zero byte yields true for inverted vertical
                // mouse.
                this.MouseSettings_InvertMouseVertically = !str.ReadBoolean();
                this.MouseSettings_SteerWithMouse = str.ReadBoolean();
                this.MouseSettings_FlyWithMouse = str.ReadBoolean();
                //AudioSetup
                this.AudioSetup_SFX = str.ReadByte();
                this.AudioSetup_Radio = str.ReadByte();
                // The byte is cast without range checking, so a value outside RadioStations still
                // becomes an enum holding that raw number; the same holds for every enum cast
                // below.
                this.AudioSetup_RadioStation = (RadioStations)str.ReadByte();
                this.AudioSetup_RadioAutoTune = str.ReadBoolean();
                this.AudioSetup_RadioEQ = str.ReadBoolean();
                //DisplaySetup
                str.BaseStream.Position = 2848;
                this.DisplaySetup_Brightness = str.ReadUInt16();
                str.BaseStream.Position = 2852;
                this.DisplaySetup_Advanced_MipMapping = str.ReadBoolean();
                this.AudioSetup_UserTrackOptions_AutomaticMediaScan = str.ReadBoolean();
                // AntialiastingOptions starts at 1, so a stored 1 maps to Off.
                this.DisplaySetup_Advanced_Antialiasting = (AntialiastingOptions)str.ReadByte();
                str.BaseStream.Position = 2858;
                this.DisplaySetup_Advanced_VisualFXQuality = (VisualFXQualities)str.ReadByte();
                str.BaseStream.Position = 2864;
                this.DisplaySetup_Advanced_DrawDistance = str.ReadUInt16();
                str.BaseStream.Position = 2867;
                this.DisplaySetup_Subtitles = str.ReadBoolean();
                this.DisplaySetup_Advanced_WideScreen = str.ReadBoolean();
                this.DisplaySetup_Advanced_FrameLimiter = str.ReadBoolean();
                // Resolutions values are not contiguous, so bytes such as 2, 5 or 6 cast to
                // numbers with no named member.
                this.DisplaySetup_Advanced_Resolution = (Resolutions)str.ReadByte();
                str.BaseStream.Position = 2874;
                this.ControllerSetup_Configuration = (Configurations)str.ReadByte();
                this.Language = (Languages)str.ReadByte();
                this.DisplaySetup_HUDMode = str.ReadBoolean();
                this.DisplaySetup_RadarMode = (RadarModes)str.ReadByte();
                str.BaseStream.Position = 2881;
                this.AudioSetup_UserTrackOptions_RadioPlayMode = (RadioPlayModes)str.ReadByte();
                this.DisplaySetup_StoreGalleryPhotos = str.ReadBoolean();
                str.BaseStream.Position = 2890;
                this.DisplaySetup_Legend = str.ReadBoolean();
                // Set only after every read succeeds; if a read throws, the binding dictionaries
                // and properties read so far are already replaced but FilePath and IsEmpty keep
                // their previous values.
                FilePath = filePath;
                IsEmpty = false;
                return true;
            }
            finally { str.Close(); }
        }
        public bool Save()
        {
            throw new NotSupportedException();
        }
        public bool SaveAs(string filePath)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Built on first access and then cached in the static field for all instances; it defines
        /// key groups 0, 3 and 4, and a group or code not listed here cannot be resolved by Open.
        /// </summary>
        private static Dictionary<byte, Dictionary<byte, string>> Keys
        {
            get
            {
                if (_keys == null)
                {
                    _keys = new Dictionary<byte, Dictionary<byte, string>>();
                    _keys[0x0] = new Dictionary<byte, string>();
                    _keys[0x3] = new Dictionary<byte, string>();
                    _keys[0x4] = new Dictionary<byte, string>();

                    _keys[0x0][0x01] = TextDecoder.DecodeBase64("TABNAEIA");
                    _keys[0x0][0x02] = TextDecoder.DecodeBase64("TQBNAEIA");
                    _keys[0x0][0x03] = TextDecoder.DecodeBase64("UgBNAEIA");
                    _keys[0x0][0x04] = TextDecoder.DecodeBase64("VwBoAGUAZQBsACAAVQBwAA==");
                    _keys[0x0][0x05] = TextDecoder.DecodeBase64("");
                    _keys[0x0][0x20] = TextDecoder.DecodeBase64("UwBwAGEAYwBlAA==");
                    _keys[0x0][0x27] = TextDecoder.DecodeBase64("JwA=");
                    _keys[0x0][0x2C] = TextDecoder.DecodeBase64("LAA=");
                    _keys[0x0][0x2D] = TextDecoder.DecodeBase64("LQA=");
                    _keys[0x0][0x2E] = TextDecoder.DecodeBase64("LgA=");
                    _keys[0x0][0x2F] = TextDecoder.DecodeBase64("LwA=");
                    _keys[0x0][0x30] = TextDecoder.DecodeBase64("MAA=");
                    _keys[0x0][0x31] = TextDecoder.DecodeBase64("MQA=");
                    _keys[0x0][0x32] = TextDecoder.DecodeBase64("MgA=");
                    _keys[0x0][0x33] = TextDecoder.DecodeBase64("MwA=");
                    _keys[0x0][0x34] = TextDecoder.DecodeBase64("NAA=");
                    _keys[0x0][0x35] = TextDecoder.DecodeBase64("NQA=");
                    _keys[0x0][0x36] = TextDecoder.DecodeBase64("NgA=");
                    _keys[0x0][0x37] = TextDecoder.DecodeBase64("NwA=");
                    _keys[0x0][0x38] = TextDecoder.DecodeBase64("OAA=");
                    _keys[0x0][0x39] = TextDecoder.DecodeBase64("OQA=");
                    _keys[0x0][0x3B] = TextDecoder.DecodeBase64("OwA=");
                    _keys[0x0][0x3D] = TextDecoder.DecodeBase64("PQA=");
                    _keys[0x0][0x41] = TextDecoder.DecodeBase64("QQA=");
                    _keys[0x0][0x42] = TextDecoder.DecodeBase64("QgA=");
                    _keys[0x0][0x43] = TextDecoder.DecodeBase64("QwA=");
                    _keys[0x0][0x44] = TextDecoder.DecodeBase64("RAA=");
                    _keys[0x0][0x45] = TextDecoder.DecodeBase64("RQA=");
                    _keys[0x0][0x46] = TextDecoder.DecodeBase64("RgA=");
                    _keys[0x0][0x47] = TextDecoder.DecodeBase64("RwA=");
                    _keys[0x0][0x48] = TextDecoder.DecodeBase64("SAA=");
                    _keys[0x0][0x49] = TextDecoder.DecodeBase64("SQA=");
                    _keys[0x0][0x4A] = TextDecoder.DecodeBase64("SgA=");
                    _keys[0x0][0x4B] = TextDecoder.DecodeBase64("SwA=");
                    _keys[0x0][0x4C] = TextDecoder.DecodeBase64("TAA=");
                    _keys[0x0][0x4D] = TextDecoder.DecodeBase64("TQA=");
                    _keys[0x0][0x4E] = TextDecoder.DecodeBase64("TgA=");
                    _keys[0x0][0x4F] = TextDecoder.DecodeBase64("TwA=");
                    _keys[0x0][0x50] = TextDecoder.DecodeBase64("UAA=");
                    _keys[0x0][0x51] = TextDecoder.DecodeBase64("UQA=");
                    _keys[0x0][0x52] = TextDecoder.DecodeBase64("UgA=");
                    _keys[0x0][0x53] = TextDecoder.DecodeBase64("UwA=");
                    _keys[0x0][0x54] = TextDecoder.DecodeBase64("VAA=");
                    _keys[0x0][0x55] = TextDecoder.DecodeBase64("VQA=");
                    _keys[0x0][0x56] = TextDecoder.DecodeBase64("VgA=");
                    _keys[0x0][0x57] = TextDecoder.DecodeBase64("VwA=");
                    _keys[0x0][0x58] = TextDecoder.DecodeBase64("WAA=");
                    _keys[0x0][0x59] = TextDecoder.DecodeBase64("WQA=");
                    _keys[0x0][0x5A] = TextDecoder.DecodeBase64("WgA=");
                    _keys[0x0][0x5B] = TextDecoder.DecodeBase64("WwA=");
                    _keys[0x0][0x5C] = TextDecoder.DecodeBase64("XAA=");
                    _keys[0x0][0x5D] = TextDecoder.DecodeBase64("XQA=");
                    _keys[0x0][0x60] = TextDecoder.DecodeBase64("YAA=");

                    _keys[0x3][0xEC] = TextDecoder.DecodeBase64("RgA0AA==");
                    _keys[0x3][0xED] = TextDecoder.DecodeBase64("RgA1AA==");
                    _keys[0x3][0xEE] = TextDecoder.DecodeBase64("RgA2AA==");
                    _keys[0x3][0xEF] = TextDecoder.DecodeBase64("RgA3AA==");
                    _keys[0x3][0xF0] = TextDecoder.DecodeBase64("RgA4AA==");

                    _keys[0x3][0xF2] = TextDecoder.DecodeBase64("RgAxADAA");
                    _keys[0x3][0xF3] = TextDecoder.DecodeBase64("RgAxADEA");
                    _keys[0x3][0xF4] = TextDecoder.DecodeBase64("RgAxADIA");
                    _keys[0x3][0xF5] = TextDecoder.DecodeBase64("SQBuAHMAZQByAHQA");
                    _keys[0x3][0xF6] = "A//EsA9A8AT";
                    _keys[0x3][0xF7] = TextDecoder.DecodeBase64("SABvAG0AZQA=");
                    _keys[0x3][0xF8] = TextDecoder.DecodeBase64("RQBuAGQA");
                    _keys[0x3][0xF9] = TextDecoder.DecodeBase64("UABhAGcAZQAgAFUAcAA=");
                    _keys[0x3][0xFA] = TextDecoder.DecodeBase64("UABhAGcAZQAgAEQAbwB3AG4A");
                    _keys[0x3][0xFB] = TextDecoder.DecodeBase64("VQBwAA==");
                    _keys[0x3][0xFC] = "A//EEA9A8AT";
                    _keys[0x3][0xFD] = TextDecoder.DecodeBase64("TABlAGYAdAA=");
                    _keys[0x3][0xFE] = TextDecoder.DecodeBase64("");

                    _keys[0x4][0x00] = TextDecoder.DecodeBase64("TgB1AG0AIAAqAA==");
                    _keys[0x4][0x01] = TextDecoder.DecodeBase64("TgB1AG0AIAArAA==");
                    _keys[0x4][0x02] = TextDecoder.DecodeBase64("TgB1AG0AIAAtAA==");
                    _keys[0x4][0x03] = TextDecoder.DecodeBase64("TgB1AG0AIAAuAA==");
                    _keys[0x4][0x04] = TextDecoder.DecodeBase64("TgBVAE0AIAAxAA==");
                    _keys[0x4][0x05] = TextDecoder.DecodeBase64("TgBVAE0AIAAyAA==");
                    _keys[0x4][0x06] = TextDecoder.DecodeBase64("TgBVAE0AIAAzAA==");
                    _keys[0x4][0x07] = TextDecoder.DecodeBase64("TgBVAE0AIAA0AA==");
                    _keys[0x4][0x09] = TextDecoder.DecodeBase64("TgBVAE0AIABMAG8AYwBrAA==");
                    _keys[0x4][0x0A] = TextDecoder.DecodeBase64("TgBVAE0AIAA2AA==");
                    _keys[0x4][0x0B] = TextDecoder.DecodeBase64("TgBVAE0AIAA3AA==");
                    _keys[0x4][0x0C] = TextDecoder.DecodeBase64("TgBVAE0AIAA4AA==");
                    _keys[0x4][0x0D] = TextDecoder.DecodeBase64("TgBVAE0AIAA5AA==");
                    _keys[0x4][0x0E] = TextDecoder.DecodeBase64("TgBVAE0AIAAwAA==");
                    _keys[0x4][0x0F] = TextDecoder.DecodeBase64("TgBVAE0AIABFAG4AdABlAHIA");
                    _keys[0x4][0x10] = "A//EkA9A8AT";
                    _keys[0x4][0x11] = TextDecoder.DecodeBase64("UABhAHUAcwBlACAAQgByAGUAYQBrAA==");
                    _keys[0x4][0x12] = "A//EMA9A8AT";
                    _keys[0x4][0x13] = TextDecoder.DecodeBase64("VABhAGIA");
                    _keys[0x4][0x14] = "A//EoA9A8AT";
                    _keys[0x4][0x15] = TextDecoder.DecodeBase64("UgBlAHQAdQByAG4AKABFAG4AdABlAHIAKQA=");
                    _keys[0x4][0x16] = TextDecoder.DecodeBase64("TABTAEgASQBGAFQA");
                    _keys[0x4][0x17] = TextDecoder.DecodeBase64("UgBTAEgASQBGAFQA");
                    _keys[0x4][0x19] = TextDecoder.DecodeBase64("TABDAFQAUgBMAA==");
                    _keys[0x4][0x1A] = TextDecoder.DecodeBase64("UgBDAFQAUgBMAA==");
                    _keys[0x4][0x1B] = TextDecoder.DecodeBase64("TABBAEwAVAA=");
                    _keys[0x4][0x1F] = "A//EQA9A8AT";
                    _keys[0x4][0xff] = TextDecoder.DecodeBase64("TgBVAE0AIAAvAA==");
                }

                return _keys;
            }
        }
        /// <summary>
        /// Joins the non-empty entries in upper case, putting the separator only between kept
        /// entries. For example, separator " / " with keys {"a", null, "", "b"} gives "A / B", and
        /// an array with no non-empty entries gives an empty string.
        /// </summary>
        public static string JoinKeys(string separator, string[] keys)
        {
            StringBuilder str = new StringBuilder();
            foreach (string key in keys)
                if (!string.IsNullOrEmpty(key))
                {
                    if (str.Length > 0)
                        str.Append(separator);
                    str.Append(key.ToUpperInvariant());
                }
            return str.ToString();
        }
        /// <summary>
        /// Each access constructs and opens a new instance rather than caching one, and returns
        /// null when the file does not exist; exceptions from Open reach the caller.
        /// </summary>
        public static UserSettings CurrentUserSetting
        {
            get
            {
                string path = CurrentSettingPath;
                if (File.Exists(path))
                {
                    UserSettings settings = new UserSettings();
                    settings.Open(path);
                    return settings;
                }
                else return null;
            }
        }
        /// <summary>
        /// Computed once by filling the decoded format string with the user's Personal folder, then
        /// cached for the life of the process.
        /// </summary>
        public static string CurrentSettingPath
        {
            get
            {
                if (string.IsNullOrEmpty(_currentSettingPath))
                    _currentSettingPath = String.Format(TextDecoder.DecodeBase64("ewAwAH0AXABHAFQAQQAgAFMAYQBuACAAQQBuAGQAcgBlAGEAcwAgAFUAcwBlAHIAIABGAGkAbABlAHMAXABnAHQAYQBfAHMAYQAuAHMAZQB0AA=="), Environment.GetFolderPath(Environment.SpecialFolder.Personal).TrimEnd('\\'));
                return _currentSettingPath;
            }
        }
    }
}
