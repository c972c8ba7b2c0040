/*
 * Holds every text the add-in uses: the settings file path, XML node names, ribbon ids, prompts,
 * messages and form labels. They are stored as one encoded byte array. The static constructor
 * decodes that array in place once. Each accessor then returns its cached string or turns its own
 * byte slice into a UTF-8 string and caches it. The 49 slices, ids 0 to 48, are laid end to end
 * and together cover the array exactly, bytes 0 through 1082.
 */
using System.Text;

namespace ZenbeNex.Common
{
    internal class Strings
    {
        /// <summary>
        /// Holds 1083 bytes in encoded form until the static constructor rewrites them. Each
        /// accessor's offset and length must stay consistent with this layout, because a slice that
        /// runs across a neighbour's bytes yields a mixed string.
        /// </summary>
        static byte[] data = new byte[]{
        233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192,
        206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230,
        239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234,
        232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193,
        139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 212, 210, 165, 162,
        165, 168, 157, 154, 138, 150, 147, 147, 173, 177, 159, 137, 197, 218, 176, 255,
        153, 174, 171, 189, 167, 160, 162, 140, 133, 156, 147, 164, 165, 179, 173, 170,
        180, 132, 154, 182, 166, 241, 159, 178, 191, 190, 177, 191, 178, 148, 166, 176,
        75, 95, 77, 90, 14, 78, 12, 30, 15, 103, 0, 87, 79, 66, 83, 5,
        77, 82, 76, 81, 30, 94, 28, 78, 87, 80, 68, 88, 89, 89, 20, 87,
        101, 115, 40, 111, 124, 96, 97, 45, 113, 102, 108, 100, 101, 115, 97, 97,
        58, 107, 119, 112, 112, 107, 111, 126, 40, 79, 81, 86, 73, 67, 123, 122,
        6, 24, 52, 40, 41, 48, 46, 24, 22, 23, 15, 15, 53, 2, 7, 17,
        19, 20, 22, 59, 17, 7, 35, 45, 26, 7, 4, 1, 5, 77, 91, 90,
        61, 60, 63, 103, 34, 42, 56, 62, 32, 42, 45, 53, 41, 32, 33, 49,
        50, 62, 42, 119, 61, 48, 49, 114, 38, 60, 63, 61, 37, 121, 60, 33,
        199, 199, 233, 238, 142, 251, 195, 194, 206, 208, 128, 237, 207, 197, 214, 196,
        200, 194, 152, 212, 215, 204, 207, 212, 220, 212, 224, 208, 216, 210, 216, 135,
        203, 239, 236, 164, 199, 225, 255, 217, 234, 234, 243, 161, 229, 232, 233, 232,
        251, 245, 252, 185, 253, 254, 242, 189, 253, 253, 252, 232, 182, 245, 241, 181,
        159, 152, 141, 141, 206, 134, 130, 205, 131, 195, 134, 141, 137, 136, 150, 197,
        138, 151, 153, 151, 210, 223, 157, 143, 151, 146, 208, 129, 154, 150, 154, 217,
        234, 164, 186, 233, 173, 170, 165, 161, 171, 173, 167, 225, 182, 171, 165, 171,
        250, 173, 177, 188, 169, 254, 140, 180, 177, 184, 240, 165, 190, 178, 244, 179,
        67, 89, 91, 93, 14, 95, 67, 68, 76, 87, 112, 72, 69, 76, 4, 81,
        82, 94, 24, 74, 91, 92, 83, 83, 86, 19, 64, 94, 95, 89, 64, 124,
        71, 91, 77, 91, 71, 78, 64, 78, 112, 102, 97, 117, 99, 39, 87, 96,
        121, 111, 113, 118, 112, 63, 94, 114, 106, 51, 70, 120, 115, 96, 87, 47,
        54, 42, 47, 54, 58, 0, 3, 1, 17, 63, 80, 62, 53, 2, 16, 17,
        19, 21, 31, 10, 34, 76, 56, 34, 33, 54, 51, 37, 63, 56, 58, 91,
        18, 6, 4, 5, 33, 56, 41, 63, 7, 59, 52, 36, 40, 51, 17, 53,
        42, 62, 42, 28, 38, 43, 57, 51, 38, 3, 60, 52, 55, 36, 49, 117,
        207, 197, 220, 204, 220, 143, 218, 204, 206, 202, 196, 129, 194, 194, 199, 204,
        215, 218, 212, 153, 200, 222, 208, 200, 215, 192, 144, 215, 217, 197, 148, 215,
        229, 255, 224, 169, 235, 247, 248, 232, 236, 247, 243, 175, 211, 247, 244, 224,
        232, 187, 253, 225, 234, 250, 242, 233, 178, 253, 245, 244, 242, 228, 180, 225,
        133, 203, 138, 140, 206, 136, 158, 136, 131, 151, 133, 147, 198, 147, 140, 132,
        148, 219, 200, 173, 150, 154, 220, 145, 157, 132, 149, 131, 214, 146, 140, 129,
        175, 165, 188, 233, 160, 170, 169, 169, 177, 227, 180, 174, 230, 165, 161, 229,
        187, 175, 248, 181, 187, 190, 175, 169, 242, 226, 226, 243, 246, 255, 231, 229,
        31, 11, 101, 100, 7, 15, 78, 72, 78, 76, 87, 1, 82, 79, 65, 5,
        79, 75, 72, 92, 76, 31, 89, 69, 70, 86, 94, 69, 24, 24, 27, 102,
        111, 127, 124, 96, 96, 104, 127, 34, 78, 108, 119, 100, 116, 66, 124, 113,
        127, 117, 108, 54, 49, 76, 121, 105, 102, 122, 126, 118, 101, 56, 65, 101,
        26, 14, 26, 44, 22, 27, 9, 3, 22, 37, 1, 8, 10, 2, 0, 69,
        14, 20, 88, 12, 14, 27, 29, 9, 23, 83, 4, 25, 19, 87, 44, 56,
        6, 107, 46, 32, 34, 42, 118, 109, 46, 34, 34, 36, 42, 118, 23, 32,
        57, 47, 49, 54, 48, 127, 62, 50, 42, 116, 35, 113, 35, 39, 36, 48,
        216, 139, 205, 209, 218, 202, 194, 217, 152, 215, 197, 217, 210, 229, 203, 221,
        139, 228, 205, 201, 206, 218, 206, 248, 202, 199, 213, 223, 194, 219, 213, 215,
        239, 231, 186, 161, 198, 234, 229, 234, 234, 247, 160, 224, 228, 232, 242, 224,
        186, 247, 253, 239, 251, 243, 181, 241, 243, 241, 245, 253, 165, 196, 241, 246,
        158, 130, 135, 135, 206, 141, 131, 149, 197, 144, 192, 141, 137, 144, 129, 151,
        218, 158, 128, 141, 155, 145, 136, 199, 158, 146, 146, 148, 154, 195, 220, 189,
        175, 162, 175, 161, 186, 239, 174, 168, 174, 172, 183, 225, 170, 162, 178, 160,
        182, 242, 172, 188, 166, 171, 158, 178, 170, 226, 143, 189, 185, 160, 177, 167,
        111, 83, 92, 76, 64, 91, 78, 88, 86, 87, 79, 79, 23, 120, 71, 87,
        95, 90, 76, 92, 104, 86, 89, 74, 113, 65, 85, 80, 66, 82, 20, 84,
        42, 88, 109, 106, 122, 102, 99, 99, 34, 65, 111, 121, 38, 52, 64, 37,
        76, 114, 125, 110, 114, 126, 126, 120, 126, 38, 58, 68, 120, 126, 96, 102,
        74, 10, 26, 12, 78, 6, 2, 77, 6, 6, 3, 8, 11, 6, 8, 69,
        28, 30, 29, 13, 94, 22, 18, 93, 6, 27, 21, 81, 63, 26, 4, 16,
        56, 34, 41, 37, 110, 35, 45, 47, 39, 47, 118, 53, 35, 42, 52, 41,
        59, 47, 61, 117, 126, 48, 46, 125, 31, 30, 112, 56, 56, 119, 32, 61,
        207, 139, 229, 204, 218, 221, 197, 206, 130, 215, 197, 204, 214, 203, 197, 209,
        223, 149, 146, 250, 219, 209, 200, 200, 192, 202, 144, 246, 217, 195, 220, 220,
        233, 175, 252, 225, 231, 252, 162, 196, 225, 236, 238, 199, 233, 245, 233, 180,
        201, 254, 251, 237, 247, 240, 242, 189, 208, 252, 232,
        };
        // Tableau des chaînes décodées
        internal static string[] cache = new string[49];

        /// <summary>
        /// Runs once, before any accessor can read data, and after the field initializers have
        /// filled data and cache. Each byte is XORed with its index and 170, and the byte cast
        /// keeps only the low eight bits. For example, index 300 acts as 300 mod 256 = 44. Because
        /// XOR undoes itself, a second pass would turn the array back into its encoded form.
        /// </summary>
        static Strings()
        {
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = (byte)(data[i] ^ i ^ 170);
            }
        }

        // Méthode pour décoder une chaîne spécifique
        private static string Decode(int id, int offset, int length)
        {
            // The length is a byte count. A slice holding multi-byte UTF-8 characters produces a
            // string with fewer characters than its length.
            string decodedString = Encoding.UTF8.GetString(data, offset, length);
            // The id must match the accessor's own slot; reusing another id would overwrite that
            // slot and make the other accessor return this text.
            cache[id] = decodedString;
            return decodedString;
        }

        // Méthodes pour accéder aux chaînes décodées
        public static string AppSettingsPath()
        {
            // Each accessor decodes its slice on first use and returns the cached string from then
            // on. App passes this path to XmlDocument.Load on every settings read.
            return cache[0] ?? Decode(0, 0, 31);
        }

        public static string SettingsRootName()
        {
            // Bytes 31 to 38 start right where the 31 bytes of slot 0 end. App uses this as the
            // root element name when reading settings.
            return cache[1] ?? Decode(1, 31, 8);
        }

        public static string MessageTitle()
        {
            // Used as the title of every TaskDialog shown in App and Command.
            return cache[2] ?? Decode(2, 39, 5);
        }

        public static string SettingsReadError()
        {
            // App shows the exception message directly after this text.
            return cache[3] ?? Decode(3, 44, 19);
        }

        public static string TabSettingName()
        {
            // Names the child element under the settings root that holds the target tab id.
            return cache[4] ?? Decode(4, 63, 8);
        }

        public static string SourcePanelName()
        {
            // Read once per App instance by the panelName field initializer. It is compared
            // against Source.AutomationName of the panels under the home tab.
            return cache[5] ?? Decode(5, 71, 7);
        }

        public static string ButtonName()
        {
            return cache[6] ?? Decode(6, 78, 14);
        }

        public static string ButtonText()
        {
            return cache[7] ?? Decode(7, 92, 11);
        }

        public static string ButtonClassName()
        {
            return cache[8] ?? Decode(8, 103, 22);
        }

        public static string ButtonToolTip()
        {
            return cache[9] ?? Decode(9, 125, 58);
        }

        public static string ButtonImage()
        {
            return cache[10] ?? Decode(10, 183, 33);
        }

        public static string HelpUrl()
        {
            return cache[11] ?? Decode(11, 216, 42);
        }

        public static string LibraryMissing()
        {
            return cache[12] ?? Decode(12, 258, 24);
        }

        public static string PanelSettingName()
        {
            // Names the child element holding the target panel's name. It is read right after the
            // tab setting.
            return cache[13] ?? Decode(13, 282, 6);
        }

        public static string HomeTabId()
        {
            // Compared, ignoring case, with RibbonTab.Id to find the tab holding the source panel.
            return cache[14] ?? Decode(14, 288, 7);
        }

        public static string UnsupportedViewMessage()
        {
            // Shown by Command when the active view is not a floor, area or ceiling plan, just
            // before it returns Failed.
            return cache[15] ?? Decode(15, 295, 79);
        }

        public static string FirstPointPrompt()
        {
            // Passed to PickPoint for the first corner of the section box. Slot 17 supplies the
            // prompt for the second corner.
            return cache[16] ?? Decode(16, 374, 20);
        }

        public static string SecondPointPrompt()
        {
            return cache[17] ?? Decode(17, 394, 21);
        }

        public static string UnitSystemName()
        {
            // Command compares this with DisplayUnitSystem.ToString(). On any mismatch, both
            // entered distances are divided by 304.8 before being added to the level elevation.
            return cache[18] ?? Decode(18, 415, 8);
        }

        public static string TransactionName()
        {
            // Names the transaction in which Command creates the 3D view and sets its section box.
            return cache[19] ?? Decode(19, 423, 23);
        }

        public static string FormSettingsPath()
        {
            return cache[20] ?? Decode(20, 446, 37);
        }

        public static string FloorDistanceNodeName()
        {
            return cache[21] ?? Decode(21, 483, 11);
        }

        public static string WallSectionDistanceNodeName()
        {
            return cache[22] ?? Decode(22, 494, 11);
        }

        public static string InvalidNumberMessage()
        {
            return cache[23] ?? Decode(23, 505, 51);
        }

        public static string NegativeValueMessage()
        {
            return cache[24] ?? Decode(24, 556, 39);
        }

        public static string InvalidRangeMessage()
        {
            return cache[25] ?? Decode(25, 595, 74);
        }

        public static string FloorDistanceXPath()
        {
            return cache[26] ?? Decode(26, 669, 22);
        }

        public static string WallSectionDistanceXPath()
        {
            return cache[27] ?? Decode(27, 691, 22);
        }

        public static string SaveErrorPrefix()
        {
            return cache[28] ?? Decode(28, 713, 31);
        }

        public static string Label1Name()
        {
            return cache[29] ?? Decode(29, 744, 6);
        }

        public static string Label1Text()
        {
            return cache[30] ?? Decode(30, 750, 27);
        }

        public static string TextBox1Name()
        {
            return cache[31] ?? Decode(31, 777, 20);
        }

        public static string Label2Name()
        {
            return cache[32] ?? Decode(32, 797, 6);
        }

        public static string Label2Text()
        {
            return cache[33] ?? Decode(33, 803, 20);
        }

        public static string Label3Name()
        {
            return cache[34] ?? Decode(34, 823, 6);
        }

        public static string Label3Text()
        {
            return cache[35] ?? Decode(35, 829, 27);
        }

        public static string Label4Name()
        {
            return cache[36] ?? Decode(36, 856, 6);
        }

        public static string Label4Text()
        {
            return cache[37] ?? Decode(37, 862, 20);
        }

        public static string TextBox2Name()
        {
            return cache[38] ?? Decode(38, 882, 20);
        }

        public static string Button1Name()
        {
            return cache[39] ?? Decode(39, 902, 18);
        }

        public static string Button1Text()
        {
            return cache[40] ?? Decode(40, 920, 28);
        }

        public static string Label5Name()
        {
            return cache[41] ?? Decode(41, 948, 6);
        }

        public static string Label5Text()
        {
            return cache[42] ?? Decode(42, 954, 43);
        }

        public static string Label6Name()
        {
            return cache[43] ?? Decode(43, 997, 6);
        }

        public static string Label6Text()
        {
            return cache[44] ?? Decode(44, 1003, 40);
        }

        public static string FormFontName()
        {
            return cache[45] ?? Decode(45, 1043, 14);
        }

        public static string FormIconKey()
        {
            return cache[46] ?? Decode(46, 1057, 10);
        }

        public static string FormName()
        {
            return cache[47] ?? Decode(47, 1067, 5);
        }

        public static string FormTitle()
        {
            // Bytes 1072 to 1082 form the last slice, ending exactly at the last byte of data.
            return cache[48] ?? Decode(48, 1072, 11);
        }
    }
}
