/*
 * Plain data classes for a league and its logo. League holds names, identifiers and country
 * fields, and points to a Logo that groups image entries of several sizes. T1 and S1 take all
 * their fields from M1 by inheritance.
 */
namespace ScoreboardRENNOBEXStats.FIBA {
	public class League {
		public string leagueName { get; set; }
		public string leagueAbbrev { get; set; }
		public string leagueNameInternational { get; set; }
		public string leagueAbbrevInternational { get; set; }
		public int leagueId { get; set; }
		public string externalId { get; set; }
		public string countryCode { get; set; }
		public string countryCodeIOC { get; set; }
		public string country { get; set; }
		public string geographicRegion { get; set; }
		public Logo logo { get; set; }
	}

	public class Logo {
		public T1 T1 { get; set; }
		public S1 S1 { get; set; }
		public M1 M1 { get; set; }
		/// <summary>
		/// L1 is typed object, so it does not share the M1 shape of the other sizes.
		/// </summary>
		public object L1 { get; set; }
	}

	public class M1 {
		public string url { get; set; }
		public int width { get; set; }
		public int height { get; set; }
		public string size { get; set; }
		public int bytes { get; set; }
	}

	/// <summary>
	/// The other logo sizes have the same shape as M1.
	/// </summary>
	public class T1 : M1 {
	}

	public class S1 : M1 {
	}
}
