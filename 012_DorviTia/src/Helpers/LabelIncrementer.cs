/*
 * Steps text labels forward like an odometer. Each digit and letter is a wheel, and carries move
 * leftward.
 */
using System;
using Resources;

namespace Helpers
{
    class LabelIncrementer
    {
        /// <summary>
        /// Walks right to left and builds the result backwards, then reverses it. Digits roll
        /// within 0-9 and letters within A-Z or a-z by case. Other characters are copied unchanged,
        /// and the carry passes over them. With chars 1, A9 gives this: 9 rolls to 0 with carry 1,
        /// then A becomes B, so the result is B0.
        /// </summary>
        private static string increment(string str, int chars, bool editPrefix = false)
        {
            // A zero step returns the input unchanged; NextLabel relies on this.
            if (chars == 0) return str;
            string returnString = "";
            for (int cc = str.Length - 1; cc >= 0; cc--)
            {
                char c = str[cc];
                Tuple<char, char> limits;
                if (Char.IsDigit(c))
                    limits = new Tuple<char, char>('0', '9');
                else if (Char.IsLetter(c))
                    limits = Char.IsUpper(c) ? new Tuple<char, char>('A', 'Z') : new Tuple<char, char>('a', 'z');
                else
                {
                    returnString += c;
                    continue;
                }

                int direction = chars != 0 ? chars / Math.Abs(chars) : 1;
                char currentStart = direction > 0 ? limits.Item1 : limits.Item2;
                char currentEnd = direction > 0 ? limits.Item2 : limits.Item1;

                int interval = Math.Abs(currentEnd - currentStart) + 1;
                int delta = Math.Abs(c - currentStart);
                int newTurning = (delta + Math.Abs(chars)) % interval;
                char nextChar = (char)(currentStart + newTurning * direction);
                returnString += nextChar;

                // Carry into the character to the left; once it is 0, the remaining characters
                // come out unchanged.
                chars = (delta + Math.Abs(chars)) / interval * direction;
                // Only with editPrefix does a carry out of the first character grow the label. A
                // new start character is prepended and revisited, so 99 becomes 100 and Z becomes
                // AA. Otherwise the carry is dropped, and 99 becomes 00.
                if (editPrefix && cc == 0)
                {
                    if (chars > 0)
                    {
                        str = currentStart.ToString() + str;
                        if (Char.IsLetter(currentStart))
                            chars--;
                        cc = 1;
                    }
                    else if (direction == -1)
                    {
                        while (returnString.EndsWith(currentStart.ToString()))
                            returnString = returnString.Remove(returnString.Length - 1);

                        while (returnString.EndsWith(currentEnd.ToString()))
                            returnString = returnString.Remove(returnString.Length - 1);
                    }
                }
            }

            char[] temp = returnString.ToCharArray();
            Array.Reverse(temp);
            return new string(temp);
        }

        public static string Offset(string str, int chars = 1, bool editPrefix = false)
        {
            return increment(str, Math.Abs(chars), editPrefix);
        }

        /// <summary>
        /// Labels ending with the suffix marker are rewritten and passed to Offset with 0, which
        /// returns them as they are. Any other label is stepped forward by one.
        /// </summary>
        public static string NextLabel(string str)
        {
            if (str.EndsWith(Strings.GetSuffixMarker()))
            {
                if (str.Length > 1 && Char.IsDigit(str[str.Length - 2]))
                {
                    int v = int.Parse(str.Substring(str.Length - 2)) + 1;
                    return Offset(str.Substring(0, str.Length - 2) + v.ToString(), 0);
                }
                else
                    return Offset((str.Length > 1 ? str.Substring(0, str.Length - 1) : "") + Strings.GetSuffixReplacement(), 0);
            }
            else
                return Offset(str);
        }
    }
}
