/*
 * Supplies the path of the saved pair file from the string table.
 */
using System.Windows.Forms;
using App.Strings;

namespace PairingTool
{
    public static class PairFile
    {
        public static string FilePath()
        {
            return StringTable.PairFilePath();
        }
    }
}
