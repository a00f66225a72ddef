/*
 * Lookup tables that tie in-game control actions to the VehicleKeys and FootKeys enums: two map
 * GXT key strings to vehicle or on-foot actions, and two map each action back to a display name.
 * Each table's property builds and fills its dictionary on the first read, then returns that same
 * instance on every later read. Callers therefore share one static copy, and any change they make
 * persists. Every string key and name is held as a Base64 literal and turned into text by
 * TextDecoder.DecodeBase64 while the table is filled. The enum members carry explicit numeric
 * codes, and a few codes are shared between the two enums.
 */
using System.Collections.Generic;

namespace XModdingUtils.GTASA
{

    public static class KeysInfo
    {
        /// <summary>
        /// Because the class declares a static constructor, even an empty one, its static field
        /// initializers run just before the class is first used, not at an earlier point the
        /// runtime might choose.
        /// </summary>
        static KeysInfo()
        {
        }

        /// <summary>
        /// Stays null until GXTVehicleKeys is first read. The null doubles as the "not built yet"
        /// marker.
        /// </summary>
        private static Dictionary<string, VehicleKeys> _gxtVehicleKeys = null;
        /// <summary>
        /// Maps GXT key strings to vehicle actions. It holds one entry per VehicleKeys member, 24
        /// in all, so a reverse search by value finds every action.
        /// </summary>
        public static Dictionary<string, VehicleKeys> GXTVehicleKeys
        {
            get
            {
                // Fills the table only on the first read. Later reads skip this block and return
                // the cached dictionary.
                if (_gxtVehicleKeys == null)
                {
                    _gxtVehicleKeys = new Dictionary<string, VehicleKeys>();

                    // Entries are assigned through the indexer, not Add. If two literals decode to
                    // the same key, the later line silently replaces the earlier one instead of
                    // throwing.
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEYASQBSAEUAVwBFAEEAUABPAE4A")] = VehicleKeys.Fire;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEYASQBSAEUAVwBFAEEAUABPAE4AXwBBAEwAVAA=")] = VehicleKeys.SecondaryFire;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEEAQwBDAEUATABFAFIAQQBUAEUA")] = VehicleKeys.Accelerate;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEIAUgBBAEsARQA=")] = VehicleKeys.Brake_Reverse;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFMAVABFAEUAUgBMAEUARgBUAA==")] = VehicleKeys.Left;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFMAVABFAEUAUgBSAEkARwBIAFQA")] = VehicleKeys.Right;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFMAVABFAEUAUgBEAE8AVwBOAA==")] = VehicleKeys.SteerFoward;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFMAVABFAEUAUgBVAFAA")] = VehicleKeys.SteerBack;
                    // This literal is identical to the one GXTFootKeys uses for
                    // FootKeys.Enter_Exit, so the same GXT key resolves in both tables.
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEUATgBUAEUAUgBfAEUAWABJAFQA")] = VehicleKeys.Enter_Exit;
                    // This literal matches the one GXTFootKeys maps to FootKeys.ConversationYes.
                    // The two enum members also share the code 48, so either table gives the same
                    // number for this key.
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("QwBPAE4AVgBFAFIAUwBBAFQASQBPAE4AXwBZAEUAUwA=")] = VehicleKeys.TripSkip;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFIAQQBEAEkATwBfAFMAVABBAFQASQBPAE4AXwBVAFAA")] = VehicleKeys.Next_Radio_Station;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFIAQQBEAEkATwBfAFMAVABBAFQASQBPAE4AXwBEAE8AVwBOAA==")] = VehicleKeys.Previous_Radio_Station;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEgATwBSAE4A")] = VehicleKeys.Horn;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VABPAEcARwBMAEUAXwBTAFUAQgBNAEkAUwBTAEkATwBOAFMA")] = VehicleKeys.Submission;
                    // Same literal as the FootKeys.ChangeCamera entry, and both members have code
                    // 12.
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("QwBBAE0ARQBSAEEAXwBDAEgAQQBOAEcARQBfAFYASQBFAFcAXwBBAEwATABfAFMASQBUAFUAQQBUAEkATwBOAFMA")] = VehicleKeys.ChangeCamera;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEgAQQBOAEQAQgBSAEEASwBFAA==")] = VehicleKeys.Handbrake;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAE0ATwBVAFMARQBMAE8ATwBLAA==")] = VehicleKeys.MouseLook;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEwATwBPAEsATABFAEYAVAA=")] = VehicleKeys.LookLeft;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEwATwBPAEsAUgBJAEcASABUAA==")] = VehicleKeys.LookRight;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFQAVQBSAFIARQBUAEwARQBGAFQA")] = VehicleKeys.SpecialCtrlLeft;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFQAVQBSAFIARQBUAFIASQBHAEgAVAA=")] = VehicleKeys.SpecialCtrlRight;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFQAVQBSAFIARQBUAFUAUAA=")] = VehicleKeys.SpecialCtrlUp;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAFQAVQBSAFIARQBUAEQATwBXAE4A")] = VehicleKeys.SpecialCtrlDown;
                    _gxtVehicleKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEwATwBPAEsAQgBFAEgASQBOAEQA")] = VehicleKeys.LookBehind;
                }

                // Returns the shared instance itself, so an entry a caller adds or removes is seen
                // by every later reader.
                return _gxtVehicleKeys;
            }
        }


        /// <summary>
        /// Lazy backing field for GXTFootKeys, null until first read.
        /// </summary>
        private static Dictionary<string, FootKeys> _gxtFootKeys = null;
        public static Dictionary<string, FootKeys> GXTFootKeys
        {
            get
            {
                if (_gxtFootKeys == null)
                {
                    _gxtFootKeys = new Dictionary<string, FootKeys>();

                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBGAEkAUgBFAFcARQBBAFAATwBOAA==")] = FootKeys.Fire;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBDAFkAQwBMAEUAXwBXAEUAQQBQAE8ATgBfAFIASQBHAEgAVAA=")] = FootKeys.NextWeapon;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBDAFkAQwBMAEUAXwBXAEUAQQBQAE8ATgBfAEwARQBGAFQA")] = FootKeys.PreviousWeapon;
                    _gxtFootKeys[TextDecoder.DecodeBase64("RwBSAE8AVQBQAF8AQwBPAE4AVABSAE8ATABfAEYAVwBEAA==")] = FootKeys.GroupCtrlFoward;
                    _gxtFootKeys[TextDecoder.DecodeBase64("RwBSAE8AVQBQAF8AQwBPAE4AVABSAE8ATABfAEIAVwBEAA==")] = FootKeys.GroupCtrlBack;
                    _gxtFootKeys[TextDecoder.DecodeBase64("QwBPAE4AVgBFAFIAUwBBAFQASQBPAE4AXwBOAE8A")] = FootKeys.ConversationNo;
                    _gxtFootKeys[TextDecoder.DecodeBase64("QwBPAE4AVgBFAFIAUwBBAFQASQBPAE4AXwBZAEUAUwA=")] = FootKeys.ConversationYes;
                    _gxtFootKeys[TextDecoder.DecodeBase64("RwBPAF8ARgBPAFIAVwBBAFIARAA=")] = FootKeys.Foward;
                    _gxtFootKeys[TextDecoder.DecodeBase64("")] = FootKeys.Backwards;
                    _gxtFootKeys[TextDecoder.DecodeBase64("RwBPAF8ATABFAEYAVAA=")] = FootKeys.Left;
                    _gxtFootKeys[TextDecoder.DecodeBase64("RwBPAF8AUgBJAEcASABUAA==")] = FootKeys.Right;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBTAE4ASQBQAEUAUgBfAFoATwBPAE0AXwBJAE4A")] = FootKeys.ZoomIn;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBTAE4ASQBQAEUAUgBfAFoATwBPAE0AXwBPAFUAVAA=")] = FootKeys.ZoomOut;
                    // The key literal is shared with the vehicle table, so looking it up in either
                    // dictionary gives code 11.
                    _gxtFootKeys[TextDecoder.DecodeBase64("VgBFAEgASQBDAEwARQBfAEUATgBUAEUAUgBfAEUAWABJAFQA")] = FootKeys.Enter_Exit;
                    _gxtFootKeys[TextDecoder.DecodeBase64("QwBBAE0ARQBSAEEAXwBDAEgAQQBOAEcARQBfAFYASQBFAFcAXwBBAEwATABfAFMASQBUAFUAQQBUAEkATwBOAFMA")] = FootKeys.ChangeCamera;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBKAFUATQBQAEkATgBHAA==")] = FootKeys.Jump;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBTAFAAUgBJAE4AVAA=")] = FootKeys.Sprint;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBMAE8AQwBLAF8AVABBAFIARwBFAFQA")] = FootKeys.AimWeapon;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBEAFUAQwBLAA==")] = FootKeys.Crouch;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBBAE4AUwBXAEUAUgBfAFAASABPAE4ARQA=")] = FootKeys.Action;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UwBOAEUAQQBLAF8AQQBCAE8AVQBUAA==")] = FootKeys.Walk;
                    _gxtFootKeys[TextDecoder.DecodeBase64("UABFAEQAXwBMAE8ATwBLAEIARQBIAEkATgBEAA==")] = FootKeys.LookBehind;
                }

                // Returns the cached dictionary built on the first call.
                return _gxtFootKeys;
            }
        }


        /// <summary>
        /// Lazy backing field for FootKeyNames.
        /// </summary>
        private static Dictionary<FootKeys, string> _footKeyNames = null;
        /// <summary>
        /// Reverse direction: FootKeys member to display text. Every member has an entry, so the
        /// indexer succeeds for any defined member. An integer cast to FootKeys that matches no
        /// member throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<FootKeys, string> FootKeyNames
        {
            get
            {
                if (_footKeyNames == null)
                {
                    _footKeyNames = new Dictionary<FootKeys, string>();

                    // Keys are enum values, so no two entries here can collide. Each member is
                    // written exactly once.
                    _footKeyNames[FootKeys.Fire] = TextDecoder.DecodeBase64("RgBpAHIAZQA=");
                    _footKeyNames[FootKeys.NextWeapon] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.PreviousWeapon] = TextDecoder.DecodeBase64("UAByAGUAdgBpAG8AdQBzACAAVwBlAGEAcABvAG4AIAAvACAAVABhAHIAZwBlAHQA");
                    _footKeyNames[FootKeys.GroupCtrlFoward] = TextDecoder.DecodeBase64("RwByAG8AdQBwACAAQwB0AHIAbAAgAEYAbwB3AGEAcgBkAA==");
                    _footKeyNames[FootKeys.GroupCtrlBack] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.ConversationNo] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.ConversationYes] = TextDecoder.DecodeBase64("QwBvAG4AdgBlAHIAcwBhAHQAaQBvAG4AIAAtACAAWQBlAHMA");
                    _footKeyNames[FootKeys.Foward] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.Backwards] = TextDecoder.DecodeBase64("QgBhAGMAawB3AGEAcgBkAHMA");
                    _footKeyNames[FootKeys.Left] = TextDecoder.DecodeBase64("TABlAGYAdAA=");
                    _footKeyNames[FootKeys.Right] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.ZoomIn] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.ZoomOut] = TextDecoder.DecodeBase64("WgBvAG8AbQAgAE8AdQB0AA==");
                    _footKeyNames[FootKeys.Enter_Exit] = TextDecoder.DecodeBase64("RQBuAHQAZQByACsARQB4AGkAdAA=");
                    _footKeyNames[FootKeys.ChangeCamera] = TextDecoder.DecodeBase64("QwBoAGEAbgBnAGUAIABDAGEAbQBlAHIAYQA=");
                    _footKeyNames[FootKeys.Jump] = TextDecoder.DecodeBase64("SgB1AG0AcAA=");
                    _footKeyNames[FootKeys.Sprint] = TextDecoder.DecodeBase64("UwBwAHIAaQBuAHQA");
                    _footKeyNames[FootKeys.AimWeapon] = TextDecoder.DecodeBase64("QQBpAG0AIABXAGUAYQBwAG8AbgA=");
                    _footKeyNames[FootKeys.Crouch] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.Action] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.Walk] = TextDecoder.DecodeBase64("");
                    _footKeyNames[FootKeys.LookBehind] = TextDecoder.DecodeBase64("TABvAG8AawAgAEIAZQBoAGkAbgBkAA==");
                }

                // Later calls return this same filled instance.
                return _footKeyNames;
            }
        }


        /// <summary>
        /// Lazy backing field for VehicleKeyNames, built on first read like the others.
        /// </summary>
        private static Dictionary<VehicleKeys, string> _vehicleKeyNames = null;
        /// <summary>
        /// Display text for each of the 24 VehicleKeys members, so lookups with any defined member
        /// succeed.
        /// </summary>
        public static Dictionary<VehicleKeys, string> VehicleKeyNames
        {
            get
            {
                if (_vehicleKeyNames == null)
                {
                    _vehicleKeyNames = new Dictionary<VehicleKeys, string>();

                    // Some names match the FootKeyNames entries for the same action, for example
                    // Fire, Left, Enter_Exit, ChangeCamera and LookBehind use identical literals
                    // in both tables.
                    _vehicleKeyNames[VehicleKeys.Fire] = TextDecoder.DecodeBase64("RgBpAHIAZQA=");
                    _vehicleKeyNames[VehicleKeys.SecondaryFire] = TextDecoder.DecodeBase64("UwBlAGMAbwBuAGQAYQByAHkAIABGAGkAcgBlAA==");
                    _vehicleKeyNames[VehicleKeys.Accelerate] = TextDecoder.DecodeBase64("QQBjAGMAZQBsAGUAcgBhAHQAZQA=");
                    _vehicleKeyNames[VehicleKeys.Brake_Reverse] = TextDecoder.DecodeBase64("QgByAGEAawBlACAALwAgAFIAZQB2AGUAcgBzAGUA");
                    _vehicleKeyNames[VehicleKeys.Left] = TextDecoder.DecodeBase64("TABlAGYAdAA=");
                    _vehicleKeyNames[VehicleKeys.Right] = TextDecoder.DecodeBase64("");
                    _vehicleKeyNames[VehicleKeys.SteerFoward] = TextDecoder.DecodeBase64("UwB0AGUAZQByACAARgBvAHcAYQByAGQAIAAvACAARABvAHcAbgA=");
                    _vehicleKeyNames[VehicleKeys.SteerBack] = TextDecoder.DecodeBase64("UwB0AGUAZQByACAAQgBhAGMAawAgAC8AIABVAHAA");
                    _vehicleKeyNames[VehicleKeys.Enter_Exit] = TextDecoder.DecodeBase64("RQBuAHQAZQByACsARQB4AGkAdAA=");
                    _vehicleKeyNames[VehicleKeys.TripSkip] = TextDecoder.DecodeBase64("VAByAGkAcAAgAFMAawBpAHAA");
                    _vehicleKeyNames[VehicleKeys.Next_Radio_Station] = TextDecoder.DecodeBase64("");
                    _vehicleKeyNames[VehicleKeys.Previous_Radio_Station] = TextDecoder.DecodeBase64("UAByAGUAdgBpAG8AdQBzACAAUgBhAGQAaQBvACAAUwB0AGEAdABpAG8AbgA=");
                    _vehicleKeyNames[VehicleKeys.Horn] = TextDecoder.DecodeBase64("SABvAHIAbgA=");
                    _vehicleKeyNames[VehicleKeys.Submission] = TextDecoder.DecodeBase64("");
                    _vehicleKeyNames[VehicleKeys.ChangeCamera] = TextDecoder.DecodeBase64("QwBoAGEAbgBnAGUAIABDAGEAbQBlAHIAYQA=");
                    _vehicleKeyNames[VehicleKeys.Handbrake] = TextDecoder.DecodeBase64("SABhAG4AZABiAHIAYQBrAGUA");
                    _vehicleKeyNames[VehicleKeys.MouseLook] = TextDecoder.DecodeBase64("TQBvAHUAcwBlACAATABvAG8AawA=");
                    _vehicleKeyNames[VehicleKeys.LookLeft] = TextDecoder.DecodeBase64("TABvAG8AawAgAEwAZQBmAHQA");
                    _vehicleKeyNames[VehicleKeys.LookRight] = TextDecoder.DecodeBase64("TABvAG8AawAgAFIAaQBnAGgAdAA=");
                    _vehicleKeyNames[VehicleKeys.SpecialCtrlLeft] = TextDecoder.DecodeBase64("UwBwAGUAYwBpAGEAbAAgAEMAdAByAGwAIABMAGUAZgB0AA==");
                    _vehicleKeyNames[VehicleKeys.SpecialCtrlRight] = TextDecoder.DecodeBase64("UwBwAGUAYwBpAGEAbAAgAEMAdAByAGwAIABSAGkAZwBoAHQA");
                    _vehicleKeyNames[VehicleKeys.SpecialCtrlUp] = TextDecoder.DecodeBase64("UwBwAGUAYwBpAGEAbAAgAEMAdAByAGwAIABVAHAA");
                    _vehicleKeyNames[VehicleKeys.SpecialCtrlDown] = TextDecoder.DecodeBase64("UwBwAGUAYwBpAGEAbAAgAEMAdAByAGwAIABEAG8AdwBuAA==");
                    _vehicleKeyNames[VehicleKeys.LookBehind] = TextDecoder.DecodeBase64("TABvAG8AawAgAEIAZQBoAGkAbgBkAA==");
                }

                // Returns the cached dictionary.
                return _vehicleKeyNames;
            }
        }


        // -- KEYS / BUTTONS
        public enum VehicleKeys
        {
            // -- CAR CONTROLS
            Fire = 19, // Fire 
            /// <summary>
            /// Codes are explicit and not sequential. A new member added without an initializer
            /// takes the previous value plus one. Placed after LookBehind = 37, it would get 38 and
            /// clash with MouseLook.
            /// </summary>
            SecondaryFire = 20,
            Accelerate = 25,
            Brake_Reverse = 26,
            Left = 21,
            Right = 22,
            SteerFoward = 23,
            SteerBack = 24,
            /// <summary>
            /// Enter_Exit 11 and ChangeCamera 12 reuse the numbers of the matching FootKeys
            /// members.
            /// </summary>
            Enter_Exit = 11,
            /// <summary>
            /// Shares 48 with FootKeys.ConversationYes.
            /// </summary>
            TripSkip = 48,
            Next_Radio_Station = 27,
            Previous_Radio_Station = 28,
            Horn = 30,
            Submission = 31,
            ChangeCamera = 12,
            Handbrake = 32,

            // -- LOOK / EXTRA
            MouseLook = 38,
            LookLeft = 35,
            LookRight = 36,
            SpecialCtrlLeft = 39,
            SpecialCtrlRight = 40,
            /// <summary>
            /// Up is 42 and Down is 41, so listing order differs from numeric order. Enum.GetValues
            /// returns members sorted by value, not in the order written here.
            /// </summary>
            SpecialCtrlUp = 42,
            SpecialCtrlDown = 41,
            LookBehind = 37
        }

        public enum FootKeys
        {
            /// <summary>
            /// On-foot action codes, also explicit. Codes 1 and 3–18 are mostly contiguous, and
            /// AimWeapon and the conversation and group entries sit far higher.
            /// </summary>
            Fire = 1,
            NextWeapon = 3,
            PreviousWeapon = 4,
            GroupCtrlFoward = 50,
            GroupCtrlBack = 51,
            ConversationNo = 49,
            /// <summary>
            /// Shares code 48 with VehicleKeys.TripSkip, so casting 48 to either enum gives a valid
            /// member.
            /// </summary>
            ConversationYes = 48,
            Foward = 5,
            Backwards = 6,
            Left = 7,
            Right = 8,
            ZoomIn = 9,
            ZoomOut = 10,
            /// <summary>
            /// Enter_Exit and ChangeCamera carry the same codes as their VehicleKeys counterparts,
            /// 11 and 12.
            /// </summary>
            Enter_Exit = 11,
            ChangeCamera = 12,
            Jump = 13,
            Sprint = 14,
            AimWeapon = 46,
            Crouch = 16,
            Action = 17,
            Walk = 18,
            /// <summary>
            /// Declared last but valued 15, between Sprint 14 and Crouch 16. A member appended
            /// without a value would get 16 and duplicate Crouch.
            /// </summary>
            LookBehind = 15
        }

    }

}
