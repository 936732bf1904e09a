/*
 * Backs both windows. It names the overlay currently shown in Graphics, fills the leader and
 * most-effective values when those overlays open, and turns the informer and FIBA buttons into
 * calls on the Game and FibaService. On the Game's match status events, it shows the starting five
 * when the first period starts. When a period ends, it shows the points leaders for a set time,
 * then the score by periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ScoreboardRENNOBEXStats.Helpers;
using ScoreboardRENNOBEXStats.Models;
using ScoreboardRENNOBEXStats.Services;

namespace ScoreboardRENNOBEXStats.ViewModels
{
    public class MainViewModel : BindableBase
    {
        private readonly FibaService _fibaService;

        public MainViewModel(Game game)
        {
            Game = game;
            _fibaService = new FibaService(game);
            ShowCommand = new RelayCommand(name => Show((string) name));
            InformerStatsCommand = new RelayCommand(ToggleInformerStats);
            // Game.IsRunningFiba decides the toggle: FibaService sets it on Start and clears it
            // when its loop ends, so after a dropped connection the next press starts a new one.
            FibaCommand = new RelayCommand(_ =>
            {
                if (Game.IsRunningFiba) _fibaService.Stop();
                else _fibaService.Start();
            });
            game.MatchStatusChanged += OnMatchStatusChanged;
        }

        public Game Game { get; }

        private string _graphics;

        /// <summary>
        /// The name of the overlay shown now; null when none is.
        /// </summary>
        public string Graphics
        {
            get => _graphics;
            set => SetProperty(ref _graphics, value);
        }

        private List<Player> _ptsLeaders1;

        public List<Player> PtsLeaders1
        {
            get => _ptsLeaders1;
            set => SetProperty(ref _ptsLeaders1, value);
        }

        private List<Player> _ptsLeaders2;

        public List<Player> PtsLeaders2
        {
            get => _ptsLeaders2;
            set => SetProperty(ref _ptsLeaders2, value);
        }

        private Player _mostEffective1;

        public Player MostEffective1
        {
            get => _mostEffective1;
            set => SetProperty(ref _mostEffective1, value);
        }

        private Player _mostEffective2;

        public Player MostEffective2
        {
            get => _mostEffective2;
            set => SetProperty(ref _mostEffective2, value);
        }

        public ICommand ShowCommand { get; }

        /// <summary>
        /// Parameter "team statType isPlayer", for example "1 Pts2 True".
        /// </summary>
        public ICommand InformerStatsCommand { get; }

        public ICommand FibaCommand { get; }

        /// <summary>
        /// Shows the overlay, or hides it when it is the one already shown.
        /// </summary>
        public void Show(string name)
        {
            if (Graphics == name)
            {
                Graphics = null;
                return;
            }

            // Leaders are computed when the overlay opens and are not updated while it stays
            // shown.
            if (name == "PtsLeaders")
            {
                PtsLeaders1 = GetPtsLeaders(Game.Team1.Players);
                PtsLeaders2 = GetPtsLeaders(Game.Team2.Players);
            }
            else if (name == "MostEffective")
            {
                MostEffective1 = GetMostEffective(Game.Team1.Players);
                MostEffective2 = GetMostEffective(Game.Team2.Players);
            }

            Graphics = name;
        }

        /// <summary>
        /// Shows the overlay, then hides it after the given time if it is still the one shown.
        /// </summary>
        public async Task ShowFor(string name, int milliseconds)
        {
            // Show is skipped when the overlay is already shown, since Show would hide it. After
            // the delay the overlay is hidden only if still named, so one the operator chose
            // meanwhile stays.
            if (Graphics != name) Show(name);
            await Task.Delay(milliseconds);
            if (Graphics == name) Graphics = null;
        }

        public static List<Player> GetPtsLeaders(IEnumerable<Player> players) =>
            players.OrderByDescending(p => p.Stats.sPoints).Take(3).ToList();

        public static Player GetMostEffective(IEnumerable<Player> players) =>
            players.OrderByDescending(p => Efficiency(p.Stats)).FirstOrDefault();

        /// <summary>
        /// Points plus rebounds, assists and steals, minus turnovers and every missed shot
        /// (attempts V2 less makes V1). For example, 20 points with 10 of 20 two-pointers rates 20
        /// - 10 = 10, while 14 points, 2 rebounds and 7 of 8 two-pointers rate 14 + 2 - 1 = 15.
        /// </summary>
        public static int Efficiency(Statistics s) =>
            s.sPoints + s.Rebounds.V1 + s.Assists.V1 + s.Steals.V1 - s.Turnovers.V1
            - (s.Pts2.V2 - s.Pts2.V1) - (s.Pts3.V2 - s.Pts3.V1) - (s.FreeThrows.V2 - s.FreeThrows.V1);

        private void ToggleInformerStats(object parameter)
        {
            // Splits the parameter on single spaces: "1 Pts2 True" gives team "1", StatType.Pts2
            // and true. A part that names no StatType or bool throws.
            var args = ((string) parameter).Split(' ');
            Game.ToggleInformerStats(args[0], Enum.Parse<StatType>(args[1]), bool.Parse(args[2]));
        }

        private async void OnMatchStatusChanged(object sender, MatchStatus e)
        {
            var settings = Game.Settings;
            if (e.Period == 1 && e.PeriodStatus == "STARTED" && settings.FibaShowAutoInformersOnStartGame)
                await ShowFor("Start5", settings.FibaAutoInformersOnStartGameDuration);
            else if (e.PeriodStatus == "ENDED")
            {
                if (settings.FibaShowAutoLeaders)
                    await ShowFor("PtsLeaders", settings.FibaAutoLeadersDuration);
                // Awaiting ShowFor means the score by periods opens only after the leaders are
                // hidden. The check keeps Show from toggling it off when it is already shown.
                if (settings.FibaShowAutoScoreByPeriods && Graphics != "ScoreByPeriods")
                    Show("ScoreByPeriods");
            }
        }
    }
}
