/*
 * A plain data holder for one match: its time as text with a time zone, plus naming, phase, pool,
 * round and identifiers.
 */
namespace ScoreboardRENNOBEXStats.FIBA {
	public class Match {
		public string matchTime { get; set; }
		public string matchTimeZone { get; set; }
		public string matchName { get; set; }
		public int matchNumber { get; set; }
		public string phaseName { get; set; }
		public int poolNumber { get; set; }
		public string roundDescription { get; set; }
		public string roundNumber { get; set; }
		public string matchType { get; set; }
		public string twitterHashtag { get; set; }
		public int matchId { get; set; }
		public string externalId { get; set; }
	}
}
