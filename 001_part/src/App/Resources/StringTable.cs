/*
 * Keeps text used by the options form and the usage logger in one XOR-masked UTF-8 byte array and
 * hands each string out through its own getter. The static constructor unmasks the whole array in
 * place once, before any getter can run. Each getter names a cache slot, a byte offset and a byte
 * length, and Decode turns that slice into a string and stores it, so later calls return the
 * cached instance. Slices sit end to end, each offset being the previous offset plus length, and
 * together they cover all 812 bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace App.Resources
{
    /// <summary>
    /// StructLayout only affects how the runtime lays out fields for interop; it plays no part in
    /// the masking or caching below.
    /// </summary>
    [StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Starts out masked and is rewritten in place by the static constructor, so after type
        /// initialization it holds plain UTF-8; readonly only stops the reference from being
        /// replaced, not its bytes from changing. Its 812 bytes (67 rows of 12 plus 8) are exactly
        /// what the getters' slices add up to.
        /// </summary>
        internal static readonly Byte[] EncodedBytes = {
            0xe9, 0x91, 0xf4, 0xe8, 0xe9, 0xf0, 0xf8, 0xc2, 0xcd, 0xcf, 0xd3, 0xfd,
            0x96, 0xf8, 0xf7, 0xc0, 0xce, 0xcf, 0xd1, 0xd7, 0xd9, 0xcc, 0xe0, 0xf0,
            0xf3, 0xfa, 0xfe, 0x9f, 0xee, 0xfa, 0xf8, 0xe6, 0xef, 0xff, 0xfc, 0xe0,
            0xe0, 0xe8, 0xff, 0xc8, 0xf0, 0xf1, 0xef, 0xf3, 0xc3, 0xf5, 0xf6, 0xea,
            0xe8, 0xbb, 0xea, 0xfc, 0xff, 0xfb, 0xf5, 0xf3, 0xf5, 0xb3, 0xc8, 0xdc,
            0xda, 0xad, 0xb4, 0xc1, 0x8b, 0x89, 0xb7, 0xa7, 0x8f, 0x82, 0x89, 0xb9,
            0x87, 0x8e, 0x90, 0xbe, 0xdf, 0xa6, 0xa3, 0xba, 0xbb, 0x9f, 0x9c, 0xa6,
            0xbf, 0x8d, 0x99, 0x9c, 0x81, 0xa7, 0x9f, 0x85, 0x97, 0x9b, 0xfe, 0xb4,
            0xb8, 0xae, 0xa9, 0x88, 0x89, 0x90, 0x8d, 0xa9, 0xa6, 0x9c, 0x81, 0xb3,
            0xa3, 0xa6, 0xb7, 0xeb, 0x99, 0xb4, 0xb5, 0xb4, 0xbf, 0xb1, 0xb8, 0x9c,
            0xb6, 0xb7, 0xf0, 0xa7, 0xb7, 0xa5, 0xbd, 0xba, 0x5f, 0x58, 0x08, 0x4c,
            0x42, 0x4a, 0x41, 0x48, 0x4c, 0x57, 0x00, 0x40, 0x54, 0x42, 0x45, 0x56,
            0x59, 0x01, 0x64, 0x78, 0x79, 0x60, 0x68, 0x52, 0x5d, 0x5f, 0x43, 0x6d,
            0x77, 0x70, 0x6b, 0x77, 0x7f, 0x7f, 0x7c, 0x66, 0x60, 0x4e, 0x68, 0x69,
            0x43, 0x71, 0x65, 0x60, 0x75, 0x58, 0x54, 0x6d, 0x6e, 0x6f, 0x68, 0x6a,
            0x24, 0x30, 0x33, 0x6a, 0x65, 0x64, 0x3e, 0x7d, 0x73, 0x63, 0x67, 0x77,
            0x03, 0x06, 0x1c, 0x06, 0x09, 0x0a, 0x18, 0x05, 0x07, 0x11, 0x4e, 0x02,
            0x09, 0x0a, 0x4b, 0x11, 0x15, 0x14, 0x14, 0x0a, 0x50, 0x17, 0x08, 0x10,
            0x1e, 0x32, 0x37, 0x51, 0x22, 0x18, 0x1b, 0x19, 0x39, 0x6b, 0x04, 0x20,
            0x2c, 0x3d, 0x2d, 0x3f, 0x3b, 0x63, 0x2d, 0x28, 0x35, 0x34, 0x2d, 0x2b,
            0x3d, 0x0b, 0x39, 0x37, 0x3b, 0x33, 0x6d, 0x1c, 0x36, 0x37, 0x7d, 0x18,
            0x38, 0x24, 0x00, 0x3a, 0xde, 0xca, 0xc4, 0x89, 0xef, 0xdd, 0xc9, 0xcc,
            0xf1, 0xc6, 0xcc, 0xc4, 0xc5, 0xd3, 0x84, 0xca, 0xd8, 0xd1, 0xdd, 0xda,
            0xca, 0xcc, 0x86, 0xfc, 0xc0, 0xd6, 0xd1, 0x91, 0xc6, 0xd6, 0xc6, 0xd4,
            0xe7, 0xee, 0xfc, 0xec, 0xfc, 0xaf, 0xe2, 0xe2, 0xf6, 0xa3, 0xe6, 0xee,
            0xf3, 0xe9, 0xe0, 0xab, 0xd3, 0xd6, 0xc8, 0xdc, 0xcc, 0xd6, 0xdd, 0xd1,
            0xdf, 0xf6, 0xe3, 0xe2, 0xf7, 0xf0, 0xf1, 0xc1, 0x85, 0x9f, 0x89, 0x85,
            0xce, 0xae, 0x9e, 0x88, 0x83, 0xd9, 0xc0, 0xd1, 0xc8, 0xd7, 0xd4, 0xc5,
            0xa9, 0xbd, 0xd8, 0x94, 0xcc, 0x99, 0x93, 0x8f, 0x9f, 0xc2, 0xb5, 0xbf,
            0xb1, 0xb6, 0x86, 0x90, 0xab, 0x8f, 0x8d, 0x9c, 0x88, 0xa3, 0x0f, 0x69,
            0xa1, 0xab, 0xa5, 0x87, 0x94, 0x86, 0x97, 0xb0, 0xa8, 0xbd, 0xb9, 0xba,
            0xbb, 0x96, 0x88, 0x9c, 0x97, 0x80, 0x80, 0x12, 0x57, 0xa5, 0xb1, 0xb4,
            0x60, 0x7b, 0x66, 0xc0, 0xb3, 0x8d, 0xcb, 0x84, 0xaf, 0x60, 0x68, 0x72,
            0xcf, 0xba, 0x86, 0xc2, 0x9d, 0x94, 0x7b, 0x71, 0x6a, 0x74, 0x73, 0x6f,
            0xd9, 0x9a, 0x84, 0xdd, 0x96, 0xb6, 0x77, 0x66, 0x53, 0x5b, 0x64, 0x66,
            0x6d, 0x67, 0x6d, 0x5d, 0x4d, 0x4f, 0x50, 0x6e, 0x71, 0x6e, 0x61, 0x77,
            0x60, 0x78, 0x70, 0x77, 0x77, 0x7e, 0x4e, 0x48, 0x41, 0xc3, 0x8f, 0xc1,
            0xad, 0xc7, 0xaa, 0xc4, 0xe3, 0xbb, 0xd8, 0xb9, 0xda, 0xbe, 0xe0, 0x3d,
            0x36, 0x21, 0x2d, 0x14, 0x15, 0x13, 0x44, 0x16, 0x1f, 0x17, 0x1d, 0x1a,
            0x0a, 0x5f, 0x1d, 0x09, 0x52, 0x1f, 0x15, 0x10, 0x05, 0x03, 0x54, 0x1a,
            0x24, 0x2e, 0x68, 0x2c, 0x22, 0x2a, 0x21, 0x28, 0x2c, 0x37, 0x60, 0x35,
            0x3f, 0x37, 0x21, 0x65, 0x3c, 0x32, 0x34, 0x2d, 0x3b, 0x2d, 0x3e, 0x28,
            0x26, 0x27, 0x3f, 0x3f, 0x67, 0x16, 0x30, 0x31, 0x8a, 0xea, 0xda, 0xcc,
            0xcf, 0xdc, 0xef, 0xc8, 0xcc, 0xd7, 0xd5, 0xd3, 0xdf, 0x87, 0xe3, 0xca,
            0xce, 0xd3, 0xd1, 0xda, 0xdd, 0xd7, 0xd9, 0xde, 0xd9, 0xf1, 0xdf, 0xc9,
            0x87, 0xe8, 0xe6, 0xda, 0xe5, 0xe6, 0xfb, 0xdb, 0xe1, 0xe0, 0xe1, 0xfe,
            0xe1, 0xeb, 0xe5, 0xe2, 0xed, 0xc5, 0xeb, 0xfd, 0xab, 0xc4, 0xde, 0xf5,
            0xf1, 0xf0, 0xee, 0xee, 0xd4, 0xff, 0xff, 0xfe, 0xe4, 0xe4, 0xf7, 0xfd,
            0x8f, 0x88, 0x83, 0xab, 0x81, 0x97, 0xdd, 0xb2, 0xb0, 0x8c, 0x8f, 0x87,
            0x95, 0xb5, 0x8b, 0x8a, 0x9c, 0x88, 0x9b, 0x91, 0x9b, 0x9c, 0x97, 0xbf,
            0x9d, 0x8b, 0xc1, 0xae, 0xb7, 0x85, 0x91, 0x94, 0xb9, 0x8a, 0xba, 0xac,
            0xaf, 0xbc, 0xaf, 0xa5, 0xa7, 0xa0, 0xab, 0x83, 0xa9, 0xbf, 0xf5, 0x9a,
            0x8d, 0xba, 0xb4, 0xb5, 0xad, 0x88, 0xbd, 0xb1, 0xbe, 0xa0, 0xbc, 0xb0,
            0xb4, 0xb2, 0xb8, 0xe4, 0x6c, 0x42, 0x44, 0x5d, 0x4b, 0x5d, 0x0c, 0x48,
            0x4e, 0x46, 0x4d, 0x44, 0x48, 0x53, 0x04, 0x56, 0x5f, 0x57, 0x5d, 0x5a,
            0x4a, 0x56, 0x53, 0x53, 0x12, 0x51, 0x49, 0x0b, 0x12, 0x43, 0x5c, 0x5c,
            0x79, 0x25, 0x41, 0x6a, 0x61, 0x61, 0x4a, 0x62, 0x70, 0x6e, 0x31, 0x42,
            0x3c, 0x5b, 0x45, 0x42, 0x45, 0x4f, 0x77, 0x76, 0x72, 0x6c, 0x40, 0x2d,
            0x4d, 0x40, 0x75, 0x65, 0x62, 0x7e, 0x7a, 0x72, 0x19, 0x37, 0x3c, 0x28,
            0x22, 0x23, 0x35, 0x32, 0x4c, 0x3b, 0x2d, 0x2d, 0x27, 0x09, 0x05, 0x09,
            0x03, 0x0f, 0x11, 0x1a, 0x0d, 0x30, 0x12, 0x4c, 0x5c, 0x43, 0x25, 0x25,
            0x30, 0x5a, 0x4c, 0x31, 0x2b, 0x3f, 0x29, 0x04, 0x21, 0x21, 0x38, 0x25,
            0x0f, 0x2c, 0x2e, 0x35, 0x2e, 0x18, 0x0a, 0x30, 0x37, 0x39, 0x3d, 0x2b,
            0x0a, 0x30, 0x33, 0x31, 0x06, 0x3c, 0x3f, 0x3d, 0x09, 0x19, 0x35, 0x38,
            0xcf, 0xe8, 0xc7, 0xdc, 0xc0, 0xdb, 0x9d, 0xe9, 0xc3, 0xd7, 0xc1, 0x8e,
            0xeb, 0xc8, 0xca, 0xd1, 0xd2, 0x94, 0xf5, 0xd6, 0xd0, 0xcb, 0xd4, 0xe2,
            0xfc, 0xc6, 0xdd, 0xd3, 0xd3, 0xc5, 0xe0, 0xda, 0xe5, 0xe7, 0xa7, 0xdd,
            0xe1, 0xe0, 0xe0, 0xd2, 0xcc, 0xe2, 0xed, 0xe4
        };

        /// <summary>
        /// One slot per getter, indices 0 to 80; a slot stays null until its getter first runs. A
        /// new getter needs a larger array and an unused index, or it will read or overwrite
        /// another getter's string.
        /// </summary>
        internal static readonly String[] DecodedCache = new String[81]; //string array

        /// <summary>
        /// Runs once, after the array initializer and before any member of the class is used, so no
        /// getter can see masked bytes.
        /// </summary>
        static StringTable ()
        {
            for (Int32 i = 0; i < EncodedBytes.Length; i++)
            {
                // Each byte is XORed with its own index and 170; the int result is cast back to
                // Byte, which keeps only the low 8 bits, so the mask repeats every 256 positions
                // (positions 44 and 300 get the same mask). The same XOR applied twice restores
                // its input, so running this loop again would re-mask the array.
                EncodedBytes [i] = (Byte) (EncodedBytes [i] ^ i ^ 170);
            }
        }

        /// <summary>
        /// Turns a slice of the unmasked array into a string and stores it at index. length counts
        /// bytes, so a slice holding multi-byte UTF-8 sequences yields fewer characters than its
        /// length; an offset plus length past 812 makes GetString throw
        /// ArgumentOutOfRangeException, and nothing is cached then.
        /// </summary>
        private static String Decode (Int32 index, Int32 offset, Int32 length)
        {
            String value = Encoding.UTF8.GetString (EncodedBytes, offset, length);
            // Storing here is what lets the ?? in each getter skip decoding on later calls.
            DecodedCache [index] = value;
            return value;
        }

        /// <summary>
        /// Slot 0 spans bytes 0 to 30; its length 31 becomes the next getter's offset, the pattern
        /// every getter below follows. UsageLogger loads its settings XML from this string.
        /// </summary>
        public static String GetMainSettingsPath ()
        {
            return DecodedCache [0] ?? Decode (0, 0, 31);
        }

        /// <summary>
        /// Bytes 31 to 38 (31 + 8 = 39, the next offset). UsageLogger indexes the settings document
        /// by this element name before GetAnalyticsKey's.
        /// </summary>
        public static String GetSettingsRoot ()
        {
            return DecodedCache [1] ?? Decode (1, 31, 8);
        }

        public static String GetErrorTitle ()
        {
            return DecodedCache [2] ?? Decode (2, 39, 5);
        }

        /// <summary>
        /// Bytes 44 to 62: 44 + 19 = 63, where GetTabNameKey starts.
        /// </summary>
        public static String GetReadErrorPrefix ()
        {
            return DecodedCache [3] ?? Decode (3, 44, 19);
        }

        public static String GetTabNameKey ()
        {
            return DecodedCache [4] ?? Decode (4, 63, 8);
        }

        public static String GetPanelName ()
        {
            return DecodedCache [5] ?? Decode (5, 71, 6);
        }

        /// <summary>
        /// Bytes 77 to 88; each getter carries its own absolute offset, so a wrong offset here
        /// changes only this getter's string.
        /// </summary>
        public static String GetButtonName ()
        {
            return DecodedCache [6] ?? Decode (6, 77, 12);
        }

        public static String GetButtonText ()
        {
            return DecodedCache [7] ?? Decode (7, 89, 10);
        }

        public static String GetButtonClassName ()
        {
            return DecodedCache [8] ?? Decode (8, 99, 20);
        }

        public static String GetButtonToolTip ()
        {
            return DecodedCache [9] ?? Decode (9, 119, 25);
        }

        public static String GetButtonImage ()
        {
            return DecodedCache [10] ?? Decode (10, 144, 31);
        }

        /// <summary>
        /// 42 bytes from 175 to 216, the second longest slice after GetNoFilterMessage's 44.
        /// </summary>
        public static String GetHelpUrl ()
        {
            return DecodedCache [11] ?? Decode (11, 175, 42);
        }

        public static String GetLibraryMissing ()
        {
            return DecodedCache [12] ?? Decode (12, 217, 24);
        }

        public static String GetPanelKey ()
        {
            return DecodedCache [13] ?? Decode (13, 241, 6);
        }

        public static String GetAddInsTab ()
        {
            return DecodedCache [14] ?? Decode (14, 247, 7);
        }

        /// <summary>
        /// Bytes 254 to 263 straddle position 256, where the constructor's mask starts repeating;
        /// the slice decodes like any other because unmasking already covered the whole array.
        /// </summary>
        public static String GetToolName ()
        {
            return DecodedCache [15] ?? Decode (15, 254, 10);
        }

        public static String GetSelectPrompt ()
        {
            return DecodedCache [16] ?? Decode (16, 264, 15);
        }

        public static String GetAreaNotFound ()
        {
            return DecodedCache [17] ?? Decode (17, 279, 25);
        }

        public static String GetImperialUnits ()
        {
            return DecodedCache [18] ?? Decode (18, 304, 8);
        }

        /// <summary>
        /// Title for the TaskDialog that OptionsForm shows when no checkbox is ticked; bytes 312 to
        /// 318.
        /// </summary>
        public static String GetMessageTitle ()
        {
            return DecodedCache [19] ?? Decode (19, 312, 7);
        }

        public static String GetTotalAreaPrefix ()
        {
            return DecodedCache [20] ?? Decode (20, 319, 12);
        }

        public static String GetAreaFormat ()
        {
            return DecodedCache [21] ?? Decode (21, 331, 4);
        }

        public static String GetSquareFeetSuffix ()
        {
            return DecodedCache [22] ?? Decode (22, 335, 3);
        }

        public static String GetSquareMetresSuffix ()
        {
            return DecodedCache [23] ?? Decode (23, 338, 3);
        }

        public static String GetHandlerName ()
        {
            return DecodedCache [24] ?? Decode (24, 341, 5);
        }

        /// <summary>
        /// Many three-byte slices from here to GetPtbCode sit between longer ones; each still
        /// follows offset = previous offset + previous length, e.g. 346 = 341 + 5.
        /// </summary>
        public static String GetEngCode ()
        {
            return DecodedCache [25] ?? Decode (25, 346, 3);
        }

        public static String GetPlainAreaName ()
        {
            return DecodedCache [26] ?? Decode (26, 349, 4);
        }

        public static String GetDeuCode ()
        {
            return DecodedCache [27] ?? Decode (27, 353, 3);
        }

        public static String GetDeuAreaName ()
        {
            return DecodedCache [28] ?? Decode (28, 356, 7);
        }

        public static String GetFraCode ()
        {
            return DecodedCache [29] ?? Decode (29, 363, 3);
        }

        public static String GetFraAreaName ()
        {
            return DecodedCache [30] ?? Decode (30, 366, 7);
        }

        public static String GetItaCode ()
        {
            return DecodedCache [31] ?? Decode (31, 373, 3);
        }

        /// <summary>
        /// GetItaCode and this getter are adjacent 3-byte slices with no longer slice between them:
        /// 373 + 3 = 376.
        /// </summary>
        public static String GetEspCode ()
        {
            return DecodedCache [32] ?? Decode (32, 376, 3);
        }

        public static String GetAccentedAreaName ()
        {
            return DecodedCache [33] ?? Decode (33, 379, 5);
        }

        public static String GetJpnCode ()
        {
            return DecodedCache [34] ?? Decode (34, 384, 3);
        }

        public static String GetTraditionalAreaName ()
        {
            return DecodedCache [35] ?? Decode (35, 387, 6);
        }

        public static String GetChsCode ()
        {
            return DecodedCache [36] ?? Decode (36, 393, 3);
        }

        public static String GetChsAreaName ()
        {
            return DecodedCache [37] ?? Decode (37, 396, 6);
        }

        public static String GetChtCode ()
        {
            return DecodedCache [38] ?? Decode (38, 402, 3);
        }

        public static String GetKorCode ()
        {
            return DecodedCache [39] ?? Decode (39, 405, 3);
        }

        public static String GetKorAreaName ()
        {
            return DecodedCache [40] ?? Decode (40, 408, 6);
        }

        public static String GetCsyCode ()
        {
            return DecodedCache [41] ?? Decode (41, 414, 3);
        }

        public static String GetCsyAreaName ()
        {
            return DecodedCache [42] ?? Decode (42, 417, 6);
        }

        public static String GetPolCode ()
        {
            return DecodedCache [43] ?? Decode (43, 423, 3);
        }

        public static String GetPolAreaName ()
        {
            return DecodedCache [44] ?? Decode (44, 426, 12);
        }

        public static String GetRusCode ()
        {
            return DecodedCache [45] ?? Decode (45, 438, 3);
        }

        public static String GetRusAreaName ()
        {
            return DecodedCache [46] ?? Decode (46, 441, 14);
        }

        public static String GetPtbCode ()
        {
            return DecodedCache [47] ?? Decode (47, 455, 3);
        }

        /// <summary>
        /// Longest slice, 44 bytes from 458 to 501; OptionsForm shows it with GetMessageTitle when
        /// every checkbox is clear.
        /// </summary>
        public static String GetNoFilterMessage ()
        {
            return DecodedCache [48] ?? Decode (48, 458, 44);
        }

        public static String GetOkButtonName ()
        {
            return DecodedCache [49] ?? Decode (49, 502, 7);
        }

        /// <summary>
        /// The designer uses it twice, as button text and as form caption; the second call returns
        /// the cached string.
        /// </summary>
        public static String GetAddAreasText ()
        {
            return DecodedCache [50] ?? Decode (50, 509, 9);
        }

        /// <summary>
        /// Font family for the five checkboxes and the label; decoded on the first of those six
        /// calls and cached for the rest.
        /// </summary>
        public static String GetFontName ()
        {
            return DecodedCache [51] ?? Decode (51, 518, 14);
        }

        public static String GetRoomsCheckBoxName ()
        {
            return DecodedCache [52] ?? Decode (52, 532, 15);
        }

        public static String GetRoomsText ()
        {
            return DecodedCache [53] ?? Decode (53, 547, 5);
        }

        public static String GetFloorsCheckBoxName ()
        {
            return DecodedCache [54] ?? Decode (54, 552, 16);
        }

        public static String GetFloorsText ()
        {
            return DecodedCache [55] ?? Decode (55, 568, 6);
        }

        public static String GetRoofsCheckBoxName ()
        {
            return DecodedCache [56] ?? Decode (56, 574, 15);
        }

        public static String GetRoofsText ()
        {
            return DecodedCache [57] ?? Decode (57, 589, 5);
        }

        public static String GetAreasCheckBoxName ()
        {
            return DecodedCache [58] ?? Decode (58, 594, 15);
        }

        public static String GetAreasText ()
        {
            return DecodedCache [59] ?? Decode (59, 609, 5);
        }

        public static String GetWallsCheckBoxName ()
        {
            return DecodedCache [60] ?? Decode (60, 614, 15);
        }

        public static String GetWallsText ()
        {
            return DecodedCache [61] ?? Decode (61, 629, 5);
        }

        public static String GetPromptLabelName ()
        {
            return DecodedCache [62] ?? Decode (62, 634, 6);
        }

        public static String GetPromptText ()
        {
            return DecodedCache [63] ?? Decode (63, 640, 28);
        }

        /// <summary>
        /// Key passed to ComponentResourceManager.GetObject for the form icon, whose result is cast
        /// to Icon.
        /// </summary>
        public static String GetIconResourceKey ()
        {
            return DecodedCache [64] ?? Decode (64, 668, 10);
        }

        public static String GetFormName ()
        {
            return DecodedCache [65] ?? Decode (65, 678, 5);
        }

        /// <summary>
        /// UsageLogger builds the tally path as this prefix, then the user name, then
        /// GetTallyPathSuffix, with no separator added between them.
        /// </summary>
        public static String GetTallyPathPrefix ()
        {
            return DecodedCache [66] ?? Decode (66, 683, 29);
        }

        public static String GetTallyPathSuffix ()
        {
            return DecodedCache [67] ?? Decode (67, 712, 4);
        }

        /// <summary>
        /// UsageLogger reads the child element of this name under the settings root; if the
        /// settings file lacks it, the logger throws NullReferenceException.
        /// </summary>
        public static String GetAnalyticsKey ()
        {
            return DecodedCache [68] ?? Decode (68, 716, 9);
        }

        /// <summary>
        /// Two bytes compared with == against the analytics node's text, an ordinal, case-sensitive
        /// match: any other text, including extra whitespace, leaves the tally untouched.
        /// </summary>
        public static String GetAnalyticsOn ()
        {
            return DecodedCache [69] ?? Decode (69, 725, 2);
        }

        /// <summary>
        /// This and GetXmlEncoding feed CreateXmlDeclaration when a new tally file is written.
        /// </summary>
        public static String GetXmlVersion ()
        {
            return DecodedCache [70] ?? Decode (70, 727, 3);
        }

        public static String GetXmlEncoding ()
        {
            return DecodedCache [71] ?? Decode (71, 730, 5);
        }

        /// <summary>
        /// Used both as the new tally file's root element name and as an XPath expression over an
        /// existing file, so it must be valid as both.
        /// </summary>
        public static String GetTallyRoot ()
        {
            return DecodedCache [72] ?? Decode (72, 735, 4);
        }

        /// <summary>
        /// Name of each month element; UsageLogger both creates elements with it and searches
        /// Descendants by it, and since both call this getter they always agree.
        /// </summary>
        public static String GetMonthElement ()
        {
            return DecodedCache [73] ?? Decode (73, 739, 5);
        }

        public static String GetMonthNumberElement ()
        {
            return DecodedCache [74] ?? Decode (74, 744, 12);
        }

        /// <summary>
        /// Element wrapping a tool name and its count; new ones go under a month element.
        /// </summary>
        public static String GetToolElement ()
        {
            return DecodedCache [75] ?? Decode (75, 756, 4);
        }

        public static String GetToolNameElement ()
        {
            return DecodedCache [76] ?? Decode (76, 760, 9);
        }

        /// <summary>
        /// Also evaluated as an XPath from a tool-name element's parent to find its count, so it
        /// must work as both a name and a path.
        /// </summary>
        public static String GetCountElement ()
        {
            return DecodedCache [77] ?? Decode (77, 769, 5);
        }

        /// <summary>
        /// One byte, the count text for a first use; UsageLogger later reads counts with
        /// Int32.Parse, so this text must parse as an integer.
        /// </summary>
        public static String GetFirstCount ()
        {
            return DecodedCache [78] ?? Decode (78, 774, 1);
        }

        /// <summary>
        /// XPath over the tally document that must select month-number elements, whose parents the
        /// logger treats as month elements.
        /// </summary>
        public static String GetMonthNumberXPath ()
        {
            return DecodedCache [79] ?? Decode (79, 775, 23);
        }

        /// <summary>
        /// Bytes 798 to 811, ending exactly at the array's last byte (798 + 14 = 812); a longer
        /// slice would throw in Decode. Evaluated relative to a month element to find its tool
        /// names.
        /// </summary>
        public static String GetToolNameXPath ()
        {
            return DecodedCache [80] ?? Decode (80, 798, 14);
        }
    }
}
