/*
 * Immutable record of match state passed to Game.MatchStatusChanged subscribers; values are set
 * only at construction.
 */
namespace ScoreboardRENNOBEXStats.Models
{
    public record MatchStatus
    {
        public string GameStatus { get; init; }

        public int Period { get; init; }

        public string PeriodType { get; init; }

        public string PeriodStatus { get; init; }
    }
}
