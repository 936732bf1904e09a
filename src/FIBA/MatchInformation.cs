/*
 * Groups the competition, venue, league, match and pool records for one match, with a type string
 * alongside.
 */
namespace ScoreboardRENNOBEXStats.FIBA
{
    public class MatchInformation
    {
        public Competition competition { get; set; }
        public Venue venue { get; set; }
        public League league { get; set; }
        public Match match { get; set; }
        public Pool pool { get; set; }
        public string type { get; set; }
    }
}
