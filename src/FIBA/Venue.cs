/*
 * A plain data holder for a venue, with no behaviour: local and international names, codes and
 * nicknames, country fields, suburb, coordinates, surface, seating capacity and time zone.
 */
namespace ScoreboardRENNOBEXStats.FIBA {
	public class Venue {
		public string venueName { get; set; }
		public string venueCode { get; set; }
		public string venueNickname { get; set; }
		/// <summary>
		/// venueId is a string here, while Competition, League and Match use int ids.
		/// </summary>
		public string venueId { get; set; }
		public string venueNameInternational { get; set; }
		public string venueCodeInternational { get; set; }
		public string venueNicknameInternational { get; set; }
		public string externalId { get; set; }
		public string countryCode { get; set; }
		public string countryCodeIOC { get; set; }
		public string country { get; set; }
		public string suburb { get; set; }
		public float latitude { get; set; }
		public float longitude { get; set; }
		public string surfaceName { get; set; }
		public int seatingCapacity { get; set; }
		public string timezone { get; set; }
	}
}
