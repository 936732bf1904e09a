/*
 * Orders numeric strings by integer value, so "9" precedes "10"; null or non-numeric strings make
 * int.Parse throw.
 */
using System.Collections.Generic;

namespace ScoreboardRENNOBEXStats.Models
{
    public class SortPlayersString : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (int.Parse(x) > int.Parse(y)) return 1;
            if (int.Parse(x) < int.Parse(y)) return -1;
            return 0;
        }
    }
}
