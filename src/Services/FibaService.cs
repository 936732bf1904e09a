/*
 * Keeps a TCP connection to the feed on a pool thread, sends one parameters line naming the
 * message types wanted, then reads messages line by line. Apply switches on each message's type:
 * match information and officials fill Game fields, teams and boxscore fill each Team, status
 * changes go to the Game, and successful actions open a stat informer. The static parsing methods
 * need only a JsonElement, so they can be tested without a connection.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using log4net;
using ScoreboardRENNOBEXStats.FIBA;
using ScoreboardRENNOBEXStats.Models;

namespace ScoreboardRENNOBEXStats.Services
{
	/// <summary>
	/// Client of the FIBA LiveStats TV feed: CRLF-ended JSON messages over TCP, applied to the Game on the UI thread.
	/// </summary>
	public class FibaService {
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string Parameters = "{\"type\":\"parameters\",\"types\":\"se,ac,mi,te,sc,box\"}\r\n";

		private readonly Game _game;
		private CancellationTokenSource _cts;
		private MatchStatus _lastStatus;

		public FibaService(Game game) {
			_game = game;
		}

		public void Start() {
			// Set before the loop starts, so the next FibaCommand press stops rather than starts;
			// Run clears it on the UI thread however the loop ends.
			_game.IsRunningFiba = true;
			_cts = new CancellationTokenSource();
			var token = _cts.Token;
			Task.Run(() => Run(token));
		}

		public void Stop() {
			_cts?.Cancel();
		}

		private async Task Run(CancellationToken token) {
			var settings = _game.Settings;
			try {
				using var client = new TcpClient();
				// Cancelling the token ends ConnectAsync or ReadLineAsync with
				// OperationCanceledException, which is caught silently. Any other failure, such as
				// a refused connection, is logged and also ends the loop.
				await client.ConnectAsync(settings.FibaHostAddress, settings.FibaPort, token);
				var stream = client.GetStream();
				await stream.WriteAsync(Encoding.UTF8.GetBytes(Parameters), token);
				using var reader = new StreamReader(stream, Encoding.UTF8);
				string line;
				// ReadLineAsync returns null when the server closes the connection, ending the
				// loop normally. Invoke waits for Receive to finish before the next line is read,
				// so messages are applied in arrival order.
				while ((line = await reader.ReadLineAsync(token)) != null)
					Application.Current.Dispatcher.Invoke(() => Receive(line));
			}
			catch (OperationCanceledException) {
			}
			catch (Exception ex) {
				Log.Error("FIBA connection", ex);
			}
			finally {
				Application.Current?.Dispatcher.Invoke(() => _game.IsRunningFiba = false);
			}
		}

		private void Receive(string message) {
			// The message is counted before parsing, so FibaMessageCount includes messages that
			// fail. A failure in Apply, such as a missing property, adds to FibaErrorCount and is
			// logged with the message, and reading goes on.
			_game.FibaMessageCount++;
			if (_game.Settings.FibaLogMessages)
				Log.Info(message);
			try {
				Apply(message);
			}
			catch (Exception ex) {
				_game.FibaErrorCount++;
				Log.Error("FIBA message not applied: " + message, ex);
			}
		}

		private void Apply(string message) {
			using var json = JsonDocument.Parse(message);
			var root = json.RootElement;
			var settings = _game.Settings;
			switch (root.GetProperty("type").GetString()) {
				case "matchInformation":
					var info = JsonSerializer.Deserialize<MatchInformation>(message);
					_game.CompetitionName = info.competition?.competitionName;
					_game.VenueName = info.venue?.venueName;
					_game.VenueCity = info.venue?.suburb;
					_game.MatchTime = info.match?.matchTime;
					_game.HashTag = info.match?.twitterHashtag;
					break;
				case "officials":
					if (!settings.FibaIsLoadReferee)
						break;
					var officials = JsonSerializer.Deserialize<Officials>(message);
					_game.Referees = new[] { officials.referee1, officials.referee2, officials.referee3 }
						.Where(r => r != null)
						.Select(r => new Referee { Name = r.firstName + " " + r.familyName })
						.ToList();
					break;
				case "teams":
					foreach (var team in root.GetProperty("teams").EnumerateArray())
						ApplyTeam(TeamOf(team), team, settings);
					break;
				case "boxscore":
					foreach (var team in root.GetProperty("teams").EnumerateArray())
						ApplyBoxscore(TeamOf(team), team);
					break;
				case "status":
					var period = root.GetProperty("period");
					var status = new MatchStatus {
						GameStatus = root.GetProperty("status").GetString(),
						Period = period.GetProperty("current").GetInt32(),
						PeriodType = period.GetProperty("periodType").GetString(),
						PeriodStatus = period.GetProperty("periodStatus").GetString()
					};
					if (status != _lastStatus) {
						_lastStatus = status;
						_game.OnMatchStatusChanged(status);
					}
					break;
				case "action":
					ApplyAction(root, settings);
					break;
			}
		}

		private Team TeamOf(JsonElement team) {
			return team.GetProperty("teamNumber").GetInt32() == 1 ? _game.Team1 : _game.Team2;
		}

		private void ApplyAction(JsonElement action, Settings settings) {
			var statType = InformerStatType(action);
			if (!settings.FibaShowInformerStats || statType == null)
				return;
			var team = TeamOf(action);
			var pno = action.GetProperty("pno").GetInt32();
			// SelectedPlayer becomes null when no player has this pno, for example before any
			// teams message has loaded the players.
			team.SelectedPlayer = team.Players.FirstOrDefault(p => p.Id == pno);
			_game.ToggleInformerStats(team == _game.Team1 ? "1" : "2", statType.Value, true, autoClose: true);
		}

		/// <summary>
		/// The stat informer that a successful action shows; null for a failed action or another action type.
		/// </summary>
		public static StatType? InformerStatType(JsonElement action) {
			// A failed action gives null before its type is read, so only made shots open an
			// informer. For example, a made 2pt whose qualifier array holds "pointsinthepaint"
			// gives PtsPaint, while one holding only "fastbreak", or one with no qualifier, gives
			// Pts2.
			if (!action.GetProperty("success").GetBoolean())
				return null;
			return action.GetProperty("actionType").GetString() switch {
				"2pt" => action.TryGetProperty("qualifier", out var qualifiers)
					&& qualifiers.EnumerateArray().Any(q => q.GetString() == "pointsinthepaint")
						? StatType.PtsPaint
						: StatType.Pts2,
				"3pt" => StatType.Pts3,
				"freethrow" => StatType.FreeThrows,
				"assist" => StatType.Assist,
				"rebound" => StatType.Rebound,
				_ => null
			};
		}

		/// <summary>
		/// One team of a "teams" message: its name and its players, ordered by number.
		/// </summary>
		public static void ApplyTeam(Team team, JsonElement json, Settings settings) {
			// With both settings on, as in a new Settings, a teams message sets the name and
			// replaces the player list; with both off, the team is left as it was.
			if (settings.FibaIsLoadTeamData)
				team.Name = json.GetProperty("detail").GetProperty("teamName").GetString();
			if (!settings.FibaIsLoadPlayer)
				return;
			// Id is the feed's pno, which boxscore and action messages use to find the player
			// again. shirtNumber goes through ToString, so it may be a JSON number or a string.
			var players = json.GetProperty("players").EnumerateArray().Select(p => new Player {
				Id = p.GetProperty("pno").GetInt32(),
				Number = p.GetProperty("shirtNumber").ToString(),
				Name = p.GetProperty("familyName").GetString(),
				NameFull = p.GetProperty("firstName").GetString() + " " + p.GetProperty("familyName").GetString(),
				Start5 = p.GetProperty("starter").GetBoolean()
			}).ToList();
			// List.Sort uses Player's own comparison; in the tests the numbers come out as 4, 7,
			// 9, 12, 15, 23. A new collection replaces the old one, so no player from an earlier
			// message is kept.
			players.Sort();
			team.Players = new ObservableCollection<Player>(players);
		}

		/// <summary>
		/// One team of a "boxscore" message: each player's stats by pno, the team's stats and its score by periods.
		/// </summary>
		public static void ApplyBoxscore(Team team, JsonElement json) {
			var total = json.GetProperty("total");
			foreach (var stats in total.GetProperty("players").EnumerateArray()) {
				var pno = stats.GetProperty("pno").GetInt32();
				// Players are matched by pno, so a boxscore that arrives before the teams message
				// updates no player but still sets the team totals.
				var player = team.Players.FirstOrDefault(p => p.Id == pno);
				if (player == null)
					continue;
				SetStats(player.Stats, stats);
				player.Points = stats.GetProperty("sPoints").GetInt32();
				player.Fouls = stats.GetProperty("sFoulsPersonal").GetInt32();
			}
			SetStats(team.Stats, total.GetProperty("team"));
			team.Stats.ScoreByPeriods = new ObservableCollection<int>(json.GetProperty("periods").EnumerateArray()
				.Select(p => p.GetProperty("sPoints").GetInt32()));
		}

		/// <summary>
		/// New StatValues, so that a view bound to a StatValue itself shows the new text.
		/// </summary>
		private static void SetStats(Statistics s, JsonElement json) {
			int Value(string name) => json.GetProperty(name).GetInt32();
			s.sPoints = Value("sPoints");
			// Shooting stats keep made shots in V1 and attempts in V2 with IsPercent set; in the
			// tests, 1 made of 2 three-pointers reads "1/2  50%". Counting stats use V1 only.
			s.Pts2 = new StatValue { IsPercent = true, V1 = Value("sTwoPointersMade"), V2 = Value("sTwoPointersAttempted") };
			s.Pts3 = new StatValue { IsPercent = true, V1 = Value("sThreePointersMade"), V2 = Value("sThreePointersAttempted") };
			s.FreeThrows = new StatValue { IsPercent = true, V1 = Value("sFreeThrowsMade"), V2 = Value("sFreeThrowsAttempted") };
			s.Assists = new StatValue { V1 = Value("sAssists") };
			s.Rebounds = new StatValue { V1 = Value("sReboundsTotal") };
			s.Steals = new StatValue { V1 = Value("sSteals") };
			s.Turnovers = new StatValue { V1 = Value("sTurnovers") };
			s.PtsPaint = new StatValue { V1 = Value("sPointsInThePaint") };
		}
	}
}
