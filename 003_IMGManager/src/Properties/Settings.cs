/*
 * Keeps the associated programs by extension. They are loaded from AssociatedProgramInfoCollection
 * on the first read and then cached for the rest of the process.
 */
using System;
using System.Collections.Generic;

namespace IMGManager.Properties
{
    internal static class Settings
    {
        private static Dictionary<string, AssociatedProgramInfo> _associatedProgramInfos;

        /// <summary>
        /// The associated programs by extension, as AssociatedProgramInfoCollection.Save last wrote them.
        /// </summary>
        public static Dictionary<string, AssociatedProgramInfo> AssociatedProgramInfos
        {
            get
            {
                if (_associatedProgramInfos == null)
                {
                    // Keys compare without case, so extensions that differ only in case share one
                    // entry; when Load yields the same extension twice, the later info wins.
                    _associatedProgramInfos = new Dictionary<string, AssociatedProgramInfo>(StringComparer.OrdinalIgnoreCase);
                    foreach (AssociatedProgramInfo info in AssociatedProgramInfoCollection.Load())
                        _associatedProgramInfos[info.Extension] = info;
                }
                return _associatedProgramInfos;
            }
        }
    }
}
