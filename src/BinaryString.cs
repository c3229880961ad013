/*
 * Formats integers as fixed-width binary strings, padding short values with zeros and keeping only
 * the lowest bits of longer ones.
 */
using System;

namespace MiniMIPS
{
    public static class BinaryString
    {
        public static string FromInt(int val, int width)
        {
            string str = Convert.ToString(val, 2);
            str = str.PadLeft(width, '0');
            // For val 5 and width 2, "101" keeps its last two characters, "01".
            return str.Substring(str.Length - width, width);
        }

        public static string FromUInt(uint val, int width)
        {
            string str = Convert.ToString(val, 2);
            str = str.PadLeft(width, '0');
            return str.Substring(str.Length - width, width);
        }
    }
}
