/*
 * Plain data holders for a match's officials: a commissioner, a technical delegate and three
 * referees, each given by first and family name.
 */
namespace ScoreboardRENNOBEXStats.FIBA {
	public class Officials {
		public OfficialPerson commissioner { get; set; }
		public OfficialPerson technicalDelegate { get; set; }
		public OfficialPerson referee1 { get; set; }
		public OfficialPerson referee2 { get; set; }
		public OfficialPerson referee3 { get; set; }
		public object[] statisticians { get; set; }
		public string type { get; set; }
	}

	public class OfficialPerson {
		public string firstName { get; set; }
		public string familyName { get; set; }
	}
}
