/*
 * Checks the scoreboard record layout and how it fills teams, the FIBA handlers against sample
 * lines from fiba.txt, the informer chosen for an action, and the leader and efficiency rankings.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using ScoreboardRENNOBEXStats.FIBA;
using ScoreboardRENNOBEXStats.Models;
using ScoreboardRENNOBEXStats.Services;
using ScoreboardRENNOBEXStats.ViewModels;
using Xunit;

namespace ScoreboardRENNOBEXStats.Tests;

public class LicenceTests
{
    [Fact]
    public void RefusesWhenNoLicenceServerAnswers()
    {
        Assert.False(new LicenseService().IsValid());
    }
}

public class ScoreboardRecordTests
{
    private static TBasketDataExt Record(string text) => TBasketDataExt.FromBytes(Encoding.ASCII.GetBytes(text));

    [Fact]
    public void RecordMapsOntoTheStructAndSetsBothTeams()
    {
        // The 17 characters split as "0958" game time, " 21" and "5" left score and fouls, "103"
        // and "3" right score and fouls, "O" period and " 5.3" Int24Time.
        var data = Record("0958 2151033O 5.3");
        var team1 = new Team();
        var team2 = new Team();

        team1.SetData(data.OBD.LeftCommand);
        team2.SetData(data.OBD.RightCommand);

        Assert.Equal("0958", new string(data.OBD.GameTime));
        Assert.Equal('O', data.OBD.Period);
        Assert.Equal(" 5.3", new string(data.Int24Time));
        Assert.Equal((21, 5), (team1.Score, team1.Fouls));
        Assert.Equal((103, 3), (team2.Score, team2.Fouls));
    }

    [Fact]
    public void OnlyANewScoreIsReportedAsAChange()
    {
        var team = new Team();
        var changes = 0;
        team.PropertyChanged += (_, e) => changes += e.PropertyName == nameof(Team.Score) ? 1 : 0;

        // The left score reads " 21", " 21", " 23". The first record changes 0 to 21, the second
        // repeats it and raises nothing, and the third changes it to 23, so there are two changes.
        foreach (var record in new[] { "0958 2151033O 5.3", "0957 2151033O 5.3", "0956 2351033O 5.3" })
            team.SetData(Record(record).OBD.LeftCommand);

        Assert.Equal(2, changes);
    }

    [Fact]
    public void BlankOrNonNumericFieldsLeaveTheTeamAsItWas()
    {
        // Left gets "   " and " ", right gets " -x" and "-"; none of them parses, so both teams
        // keep their values.
        var data = Record("1000     -x-1    ");
        var team1 = new Team { Score = 45, Fouls = 2 };
        var team2 = new Team { Score = 50, Fouls = 4 };

        team1.SetData(data.OBD.LeftCommand);
        team2.SetData(data.OBD.RightCommand);

        Assert.Equal((45, 2), (team1.Score, team1.Fouls));
        Assert.Equal((50, 4), (team2.Score, team2.Fouls));
    }
}

public class FibaMessageTests
{
    private static string Message(string type) =>
        File.ReadLines("fiba.txt").First(line => line.StartsWith($"{{\"type\":\"{type}\""));

    private static JsonElement TeamOne(string type) =>
        JsonDocument.Parse(Message(type)).RootElement.GetProperty("teams")[0];

    [Fact]
    public void MatchInformationParses()
    {
        var info = JsonSerializer.Deserialize<MatchInformation>(Message("matchInformation"));

        Assert.Equal("Winter Cup", info.competition.competitionName);
        Assert.Equal(("City Arena", "Riverton"), (info.venue.venueName, info.venue.suburb));
        Assert.Equal(("2026-12-13 19:00", "#HAWWOL"), (info.match.matchTime, info.match.twitterHashtag));
    }

    [Fact]
    public void TeamsAndBoxscoreFillTheTeam()
    {
        var team = new Team();

        // A new Settings loads both the name and the players, so by default team data and player
        // loading are on.
        FibaService.ApplyTeam(team, TeamOne("teams"), new Settings());
        FibaService.ApplyBoxscore(team, TeamOne("boxscore"));

        Assert.Equal("Harbour Hawks", team.Name);
        Assert.Equal(new[] { "4", "7", "9", "12", "15", "23" }, team.Players.Select(p => p.Number));
        // Players[1] is the second player after ApplyTeam's sort, shirt number 7.
        var sokolov = team.Players[1];
        Assert.Equal(("Oleg Sokolov", true, 3), (sokolov.NameFull, sokolov.Start5, sokolov.Points));
        Assert.Equal("1/2  50%", sokolov.Stats.Pts3.ToString());
        Assert.False(team.Players[2].Start5);
        Assert.Equal(2, team.Players.Single(p => p.Name == "Orlov").Fouls);
        Assert.Equal(7, team.Stats.sPoints);
        Assert.Equal(6, team.Stats.Rebounds.V1);
        // The sample boxscore has a single period, which gives one entry of the team's 7 points.
        Assert.Equal(new[] { 7 }, team.Stats.ScoreByPeriods);
    }

    [Fact]
    public void TeamDataAndPlayersAreLoadedOnlyWhenTheSettingsSaySo()
    {
        var team = new Team { Name = "Home" };

        // With both loads off, ApplyTeam returns before touching the players, so the name set here
        // and the empty list both stay.
        FibaService.ApplyTeam(team, TeamOne("teams"), new Settings { FibaIsLoadTeamData = false, FibaIsLoadPlayer = false });

        Assert.Equal("Home", team.Name);
        Assert.Empty(team.Players);
    }
}

public class FibaActionTests
{
    private static StatType? StatTypeOf(string action) =>
        FibaService.InformerStatType(JsonDocument.Parse(action).RootElement);

    [Fact]
    public void SuccessfulActionsPickTheirInformerAndPaintPointsAreTheirOwn()
    {
        Assert.Equal(StatType.PtsPaint, StatTypeOf("{\"actionType\":\"2pt\",\"success\":true,\"qualifier\":[\"pointsinthepaint\"]}"));
        Assert.Equal(StatType.Pts2, StatTypeOf("{\"actionType\":\"2pt\",\"success\":true,\"qualifier\":[\"fastbreak\"]}"));
        Assert.Equal(StatType.Rebound, StatTypeOf("{\"actionType\":\"rebound\",\"success\":true}"));
        // A failed shot gives null whatever its type, and a foul has no informer.
        Assert.Null(StatTypeOf("{\"actionType\":\"3pt\",\"success\":false}"));
        Assert.Null(StatTypeOf("{\"actionType\":\"foul\",\"success\":true}"));
    }
}

public class LeaderTests
{
    private static Player Player(string number, int points, int made2 = 0, int tried2 = 0, int rebounds = 0)
    {
        var player = new Player { Number = number };
        player.Stats.sPoints = points;
        player.Stats.Pts2.V1 = made2;
        player.Stats.Pts2.V2 = tried2;
        player.Stats.Rebounds.V1 = rebounds;
        return player;
    }

    [Fact]
    public void LeadersAreTheThreeTopScorersAndTheMostEffectiveCountsMisses()
    {
        // By points the order is 20, 14, 12, 4, so the leaders are "2", "4", "3". By efficiency
        // "2" rates 20 - 10 missed = 10, "4" rates 14 + 2 - 1 = 15, "3" rates 12 and "1" rates 4,
        // so "4" is the most effective.
        var players = new[] { Player("1", 4), Player("2", 20, 10, 20), Player("3", 12), Player("4", 14, 7, 8, 2) };

        Assert.Equal(new[] { "2", "4", "3" }, MainViewModel.GetPtsLeaders(players).Select(p => p.Number));
        Assert.Equal("4", MainViewModel.GetMostEffective(players).Number);
    }
}
