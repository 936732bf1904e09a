/*
 * Non-generic comparer ordering Player objects by Number parsed as an int; other types fail the
 * cast.
 */
using System.Collections;

namespace ScoreboardRENNOBEXStats.Models
{
    public class SortPlayers : IComparer
    {
        public int Compare(object x, object y)
        {
            return int.Parse(((Player) x).Number).CompareTo(int.Parse(((Player) y).Number));
        }
    }
}
