using System;

namespace ValviNix
{
    /// <summary>
    /// The string functions the parser calls, written as extension methods. Positions are 1-based
    /// and a missing text gives 0 or "", like the PowerBuilder functions of the same names
    /// (gf_alltrim, gf_token, gf_numtoken, gf_empty, Mid, Pos).
    /// </summary>
    public static class StringFunctions
    {
        /// <summary>
        /// Removes every character with code 32 or below from both ends. Null gives "".
        /// </summary>
        public static string Alltrim(this string s)
        {
            if (s == null)
                return "";
            int li_start = 0;
            int li_end = s.Length - 1;
            while (li_start <= li_end && s[li_start] <= ' ')
                li_start++;
            while (li_end >= li_start && s[li_end] <= ' ')
                li_end--;
            return s.Substring(li_start, li_end - li_start + 1);
        }

        /// <summary>
        /// Removes the non-printing (control) characters from both ends; spaces stay.
        /// </summary>
        public static string TrimNoPrint(this string s)
        {
            if (s == null)
                return "";
            int li_start = 0;
            int li_end = s.Length - 1;
            while (li_start <= li_end && Char.IsControl(s[li_start]))
                li_start++;
            while (li_end >= li_start && Char.IsControl(s[li_end]))
                li_end--;
            return s.Substring(li_start, li_end - li_start + 1);
        }

        /// <summary>
        /// The first token of s; every character of seps is a separator.
        /// </summary>
        public static string Token(this string s, string seps)
        {
            return Token(s, seps, 1);
        }

        /// <summary>
        /// The n-th token of s (from 1): a run of characters that are not in seps. Runs of
        /// separators count as one. A token past the last one, or n below 1, gives "".
        /// </summary>
        public static string Token(this string s, string seps, int n)
        {
            if (s == null || seps == null)
                return "";
            int li_token = 0;
            int li_pos = 0;
            while (li_pos < s.Length)
            {
                while (li_pos < s.Length && seps.IndexOf(s[li_pos]) >= 0)
                    li_pos++;
                if (li_pos >= s.Length)
                    break;
                int li_start = li_pos;
                while (li_pos < s.Length && seps.IndexOf(s[li_pos]) < 0)
                    li_pos++;
                if (++li_token == n)
                    return s.Substring(li_start, li_pos - li_start);
            }
            return "";
        }

        /// <summary>
        /// The number of tokens of s (runs of characters that are not in seps).
        /// </summary>
        public static int Numtoken(this string s, string seps)
        {
            if (s == null || seps == null)
                return 0;
            int li_counter = 0;
            bool lb_separator = true;
            foreach (char c in s)
            {
                if (seps.IndexOf(c) >= 0)
                    lb_separator = true;
                else if (lb_separator)
                {
                    li_counter++;
                    lb_separator = false;
                }
            }
            return li_counter;
        }

        /// <summary>
        /// The characters from start (1-based) to the end. A start below 1 or past the end gives "".
        /// </summary>
        public static string Mid(this string s, int start)
        {
            return Mid(s, start, Int32.MaxValue);
        }

        /// <summary>
        /// At most length characters from start (1-based).
        /// </summary>
        public static string Mid(this string s, int start, int length)
        {
            if (s == null || start < 1 || start > s.Length || length <= 0)
                return "";
            return s.Substring(start - 1, (int)Math.Min((long)length, s.Length - start + 1));
        }

        /// <summary>
        /// The 1-based position of find in s, 0 when absent.
        /// </summary>
        public static int Pos(this string s, string find)
        {
            return Pos(s, find, 1);
        }

        /// <summary>
        /// The 1-based position of find in s, searching from start; 0 when absent.
        /// </summary>
        public static int Pos(this string s, string find, int start)
        {
            if (s == null || find == null || start < 1 || start > s.Length)
                return 0;
            return s.IndexOf(find, start - 1, StringComparison.Ordinal) + 1;
        }

        /// <summary>
        /// True for null, "" and a text of spaces only.
        /// </summary>
        public static bool Empty(this string s)
        {
            return s == null || s.Trim(' ').Length == 0;
        }

        /// <summary>
        /// Case-sensitive comparison, as the PowerBuilder "=" on strings.
        /// </summary>
        public static bool Equal(this string s, string other)
        {
            return String.Equals(s, other, StringComparison.Ordinal);
        }
    }
}
