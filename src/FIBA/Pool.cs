/*
 * A plain data holder for a pool: its name, number and external identifier.
 */
namespace ScoreboardRENNOBEXStats.FIBA {
	public class Pool {
		public string poolName { get; set; }
		public int poolNumber { get; set; }
		public string externalId { get; set; }
	}
}
