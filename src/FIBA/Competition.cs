/*
 * A plain data holder for a competition, with no behaviour: local and international names and
 * abbreviations, identifiers, gender, year and age group.
 */
namespace ScoreboardRENNOBEXStats.FIBA {
	public class Competition {
		public string competitionName { get; set; }
		public string competitionAbbrev { get; set; }
		public string competitionNameInternational { get; set; }
		public string competitionAbbrevInternational { get; set; }
		public string standard { get; set; }
		public int competitionId { get; set; }
		public string externalId { get; set; }
		public string twitter { get; set; }
		public string gender { get; set; }
		public int year { get; set; }
		public string ageGroup { get; set; }
		/// <summary>
		/// Typed as object, so this class accepts any logo value without a fixed shape.
		/// </summary>
		public object logo { get; set; }
	}
}
