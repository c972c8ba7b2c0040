namespace Strings
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringTable
    {
        internal static byte[] EncodedBytes;
        internal static string[] CachedStrings;
        static string decrypt(int index, int offset, int length)
        {
            string decoded = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = decoded;
            return decoded;
        }
        public static string GetConfigPath() { return CachedStrings[0] ?? decrypt(0, 0, 31); }
        public static string GetRootElementName() { return CachedStrings[1] ?? decrypt(1, 31, 8); }
        public static string GetErrorTitle() { return CachedStrings[2] ?? decrypt(2, 39, 5); }
        public static string GetErrorPrefix() { return CachedStrings[3] ?? decrypt(3, 44, 19); }
        public static string GetTargetTabKey() { return CachedStrings[4] ?? decrypt(4, 63, 8); }
        public static string GetSourcePanelName() { return CachedStrings[5] ?? decrypt(5, 71, 7); }
        public static string GetToolName() { return CachedStrings[6] ?? decrypt(6, 78, 14); }
        public static string GetButtonText() { return CachedStrings[7] ?? decrypt(7, 92, 11); }
        public static string GetButtonClassName() { return CachedStrings[8] ?? decrypt(8, 103, 21); }
        public static string GetButtonToolTip() { return CachedStrings[9] ?? decrypt(9, 124, 43); }
        public static string GetButtonImage() { return CachedStrings[10] ?? decrypt(10, 167, 33); }
        public static string GetHelpUrl() { return CachedStrings[11] ?? decrypt(11, 200, 42); }
        public static string GetLibraryMissing() { return CachedStrings[12] ?? decrypt(12, 242, 24); }
        public static string GetTargetPanelKey() { return CachedStrings[13] ?? decrypt(13, 266, 6); }
        public static string GetSourceTabId() { return CachedStrings[14] ?? decrypt(14, 272, 7); }
        public static string GetUsageFilePrefix() { return CachedStrings[15] ?? decrypt(15, 279, 29); }
        public static string GetUsageFileSuffix() { return CachedStrings[16] ?? decrypt(16, 308, 4); }
        public static string GetAnalyticsKey() { return CachedStrings[17] ?? decrypt(17, 312, 9); }
        public static string GetAnalyticsOn() { return CachedStrings[18] ?? decrypt(18, 321, 2); }
        public static string GetXmlVersion() { return CachedStrings[19] ?? decrypt(19, 323, 3); }
        public static string GetXmlEncoding() { return CachedStrings[20] ?? decrypt(20, 326, 5); }
        public static string GetUsageRootName() { return CachedStrings[21] ?? decrypt(21, 331, 4); }
        public static string GetMonthElementName() { return CachedStrings[22] ?? decrypt(22, 335, 5); }
        public static string GetMonthNumberElementName() { return CachedStrings[23] ?? decrypt(23, 340, 12); }
        public static string GetToolElementName() { return CachedStrings[24] ?? decrypt(24, 352, 4); }
        public static string GetToolNameElementName() { return CachedStrings[25] ?? decrypt(25, 356, 9); }
        public static string GetCountElementName() { return CachedStrings[26] ?? decrypt(26, 365, 5); }
        public static string GetInitialCount() { return CachedStrings[27] ?? decrypt(27, 370, 1); }
        public static string GetMonthNumberXPath() { return CachedStrings[28] ?? decrypt(28, 371, 23); }
        public static string GetToolNameXPath() { return CachedStrings[29] ?? decrypt(29, 394, 14); }

        static StringTable()
        {
            CachedStrings = new string[30];
            EncodedBytes = new byte[] { 233, 145, 244, 232, 233, 240, 248, 194, 205, 207, 211, 253, 150, 248, 247, 192, 206, 207, 209, 215, 217, 204, 224, 240, 243, 250, 254, 159, 238, 250, 248, 230, 239, 255, 252, 224, 224, 232, 255, 200, 240, 241, 239, 243, 195, 245, 246, 234, 232, 187, 234, 252, 255, 251, 245, 243, 245, 179, 200, 220, 218, 173, 180, 193, 139, 137, 183, 167, 143, 130, 137, 185, 135, 142, 144, 190, 212, 214, 165, 162, 165, 180, 136, 156, 144, 160, 175, 149, 151, 150, 132, 130, 185, 135, 145, 155, 192, 152, 160, 172, 171, 187, 191, 140, 133, 156, 143, 177, 163, 169, 151, 173, 191, 190, 172, 170, 240, 156, 179, 176, 191, 178, 190, 181, 153, 167, 177, 187, 10, 74, 68, 69, 14, 78, 79, 89, 75, 85, 69, 1, 85, 79, 65, 64, 78, 72, 24, 90, 81, 81, 72, 92, 91, 93, 89, 95, 81, 23, 64, 93, 99, 120, 40, 127, 103, 106, 123, 110, 56, 95, 65, 70, 89, 83, 107, 106, 118, 104, 68, 88, 89, 64, 94, 104, 102, 103, 127, 127, 89, 103, 113, 123, 57, 3, 13, 12, 26, 28, 51, 61, 10, 23, 20, 17, 21, 93, 75, 74, 13, 12, 15, 87, 18, 26, 8, 14, 16, 26, 29, 5, 25, 16, 17, 1, 34, 46, 58, 103, 45, 32, 33, 98, 54, 44, 47, 45, 53, 105, 44, 49, 55, 55, 25, 30, 126, 11, 51, 50, 62, 32, 112, 29, 63, 53, 38, 52, 216, 210, 136, 196, 199, 220, 223, 196, 204, 196, 240, 192, 200, 194, 200, 151, 251, 223, 220, 148, 247, 209, 207, 254, 136, 239, 241, 246, 233, 227, 219, 218, 230, 248, 212, 185, 209, 220, 233, 249, 246, 234, 238, 230, 245, 219, 208, 196, 214, 215, 193, 198, 176, 199, 209, 209, 211, 253, 241, 253, 239, 227, 253, 246, 153, 164, 134, 216, 192, 223, 185, 185, 164, 206, 216, 165, 135, 147, 133, 168, 149, 149, 140, 145, 179, 144, 146, 137, 154, 172, 190, 132, 155, 149, 145, 135, 158, 164, 167, 165, 154, 160, 163, 161, 157, 141, 161, 172, 163, 132, 171, 176, 180, 175, 233, 157, 191, 171, 189, 242, 159, 188, 190, 165, 190, 248, 153, 186, 68, 95, 64, 118, 96, 90, 65, 79, 71, 81, 116, 78, 73, 75, 11, 113, 85, 84, 84, 102, 112, 94, 81, 88 };
            for (int i = 0; i < EncodedBytes.Length; i++) { EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170); }
        }
    }
}
