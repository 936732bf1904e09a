/*
 * Central match model that the scoreboard binds to and serializes to XML: colours, venue and
 * competition text, clock, period, both teams, referees, banners and settings. Colours and the
 * game clock are stored as XmlIgnore values and exposed through string properties that parse into
 * them, so the strings are what round-trip. SetDataFrom takes one TBasketDataExt frame and spreads
 * it over the clock, the 24-second text, each team and the period. ToggleInformerStats fills the
 * shared InformerStats overlay from a team or its selected player, then shows or hides it,
 * optionally hiding it later on a background task.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using ScoreboardRENNOBEXStats.Helpers;
using ScoreboardRENNOBEXStats.Services;

namespace ScoreboardRENNOBEXStats.Models
{
    public class Game : BindableBase
    {
        /// <summary>
        /// Logger used only by the auto-close path of ToggleInformerStats to record when the
        /// overlay is shown and hidden.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void MatchStatusChangedHandler(object sender, MatchStatus e);

        public event MatchStatusChangedHandler MatchStatusChanged;

        /// <summary>
        /// Parsed form of MainColorString; the Color itself is not written to XML, only the string
        /// property is.
        /// </summary>
        [XmlIgnore] private Color _mainColor;

        /// <summary>
        /// Default hex value that the constructor pushes through MainColorString so MainColor
        /// starts parsed rather than as default(Color).
        /// </summary>
        private string _mainColorString = "#231F20";

        [XmlIgnore] private Color _bgColor;

        private string _bgColorString = "#000000";

        private string _hashTag;

        private string _competitionName;

        private string _venueName;

        private string _venueCity;
        private string _matchTime;

        private string _period;

        /// <summary>
        /// Clock value; it reaches XML only through GameTimeString.
        /// </summary>
        [XmlIgnore] private TimeSpan _gameTimeTS;

        private bool _isGameRun;

        private Team _team1;

        private Team _team2;

        private List<Referee> _referees = new List<Referee>();

        [XmlIgnore] private InformerStats _informerStats;
        /// <summary>
        /// Source for the most recent pending auto-hide; replacing and cancelling it lets a newer
        /// show outlive older timers.
        /// </summary>
        [XmlIgnore] private CancellationTokenSource _informerStatsHide;
        private Settings _settings = new Settings();

        /// <summary>
        /// Teams and the overlay are created here, so Team1, Team2 and InformerStats are non-null
        /// on a fresh Game; Banners and TeamLogos are not initialised and stay null until assigned.
        /// </summary>
        public Game()
        {
            Team1 = new Team();
            Team2 = new Team();
            InformerStats = new InformerStats();
            // Assigning through the setters, not the fields, runs ColorConverter so MainColor and
            // BgColor match the default strings.
            MainColorString = _mainColorString;
            BgColorString = _bgColorString;
        }

        [XmlIgnore]
        public Color MainColor
        {
            get => _mainColor;
            set => SetProperty(ref _mainColor, value);
        }

        /// <summary>
        /// The getter returns MainColor.ToString(), not the stored field, so setting "#231F20"
        /// reads back as "#FF231F20" with the alpha added; null or empty keeps the previous colour,
        /// and a string ColorConverter cannot parse throws.
        /// </summary>
        public string MainColorString
        {
            get => MainColor.ToString();
            set
            {
                if (!string.IsNullOrEmpty(value))
                    MainColor = (Color) ColorConverter.ConvertFromString(value);

                SetProperty(ref _mainColorString, value);
            }
        }

        [XmlIgnore]
        public Color BgColor
        {
            get => _bgColor;
            set => SetProperty(ref _bgColor, value);
        }

        /// <summary>
        /// Same scheme as MainColorString, driving BgColor.
        /// </summary>
        public string BgColorString
        {
            get => BgColor.ToString();
            set
            {
                if (!string.IsNullOrEmpty(value))
                    BgColor = (Color) ColorConverter.ConvertFromString(value);

                SetProperty(ref _bgColorString, value);
            }
        }

        public string HashTag
        {
            get => _hashTag;
            set => SetProperty(ref _hashTag, value);
        }

        public string CompetitionName
        {
            get => _competitionName;
            set => SetProperty(ref _competitionName, value);
        }

        public string VenueName
        {
            get => _venueName;
            set => SetProperty(ref _venueName, value);
        }

        public string VenueCity
        {
            get => _venueCity;
            set => SetProperty(ref _venueCity, value);
        }

        public string MatchTime
        {
            get => _matchTime;
            set => SetProperty(ref _matchTime, value);
        }

        public string Period
        {
            get => _period;
            set => SetProperty(ref _period, value);
        }

        [XmlIgnore]
        public TimeSpan GameTimeTS
        {
            get => _gameTimeTS;
            set => SetProperty(ref _gameTimeTS, value);
        }

        /// <summary>
        /// Serializes the clock as an XML duration, e.g. 7 min 30 s becomes "PT7M30S"; null or
        /// empty on read resets the clock to zero.
        /// </summary>
        [XmlElement(ElementName = "GameTime", DataType = "duration")]
        [Browsable(false)]
        public string GameTimeString
        {
            get => XmlConvert.ToString(GameTimeTS);
            set => GameTimeTS = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
        }

        /// <summary>
        /// Shot-clock text from SetInt24, not serialized.
        /// </summary>
        [XmlIgnore]
        public string Int24
        {
            get => _int24;
            set => SetProperty(ref _int24, value);
        }

        private string _int24 = "";

        public bool IsGameRun
        {
            get => _isGameRun;
            set => SetProperty(ref _isGameRun, value);
        }

        public Team Team1
        {
            get => _team1;
            set => SetProperty(ref _team1, value);
        }

        public Team Team2
        {
            get => _team2;
            set => SetProperty(ref _team2, value);
        }

        public List<Referee> Referees
        {
            get => _referees;
            set => SetProperty(ref _referees, value);
        }

        [XmlIgnore]
        public InformerStats InformerStats
        {
            get => _informerStats;
            set => SetProperty(ref _informerStats, value);
        }

        public Settings Settings
        {
            get => _settings;
            set => SetProperty(ref _settings, value);
        }

        /// <summary>
        /// Plain auto-properties with no change notification; replacing the collection is not
        /// announced to bindings.
        /// </summary>
        public ObservableCollection<Banner> Banners { get; set; }

        public ObservableCollection<string> TeamLogos { get; set; }
        [XmlIgnore] private Banner _selectedBanner;

        [XmlIgnore]
        public Banner SelectedBanner
        {
            get => _selectedBanner;
            set => SetProperty(ref _selectedBanner, value);
        }

        [XmlIgnore] private long _fibaMessageCount;

        [XmlIgnore]
        public long FibaMessageCount
        {
            get => _fibaMessageCount;
            set => SetProperty(ref _fibaMessageCount, value);
        }

        [XmlIgnore] private long _fibaErrorCount;

        [XmlIgnore]
        public long FibaErrorCount
        {
            get => _fibaErrorCount;
            set => SetProperty(ref _fibaErrorCount, value);
        }

        [XmlIgnore] private bool _isRunningFiba;

        [XmlIgnore]
        public bool IsRunningFiba
        {
            get => _isRunningFiba;
            set => SetProperty(ref _isRunningFiba, value);
        }

        /// <summary>
        /// Content is rebuilt only while the overlay is hidden, so a call while it is shown either
        /// restarts the auto-hide timer (autoClose) or hides it with the existing content;
        /// teamNumber "1" selects Team1 and any other value Team2.
        /// </summary>
        public void ToggleInformerStats(string teamNumber, StatType statType, bool isPlayer = true,
            bool autoClose = false)
        {
            if (!InformerStats.Show)
            {
                var team = teamNumber == "1" ? Team1 : Team2;
                string name;
                string stats = "";
                string points = "";

                Statistics s;

                if (isPlayer)
                {
                    var player = team.SelectedPlayer;
                    // With no selected player the method returns before touching Show, so the
                    // overlay stays as it was.
                    if (player == null)
                        return;

                    s = player.Stats;
                    name = player.Number + "  " + player.NameFull;
                    points = $"Points: {s.sPoints}";
                }
                else
                {
                    // Team mode leaves points empty and uses the upper-cased team name as the
                    // heading.
                    s = team.Stats;
                    name = team.Name.ToUpper();
                }

                string value = "";
                // Shooting stats use StatValue.ToString, e.g. V1 5, V2 10 gives "5/10  50%"; paint
                // points, assists and rebounds show only V1; a null StatValue gives a null value.
                switch (statType)
                {
                    case StatType.Pts2:
                        stats = Util.GetDescription<StatType>(StatType.Pts2);
                        value = s.Pts2?.ToString();
                        break;
                    case StatType.Pts3:
                        stats = Util.GetDescription<StatType>(StatType.Pts3);
                        value = s.Pts3?.ToString();
                        break;
                    case StatType.FreeThrows:
                        stats = Util.GetDescription<StatType>(StatType.FreeThrows);
                        value = s.FreeThrows?.ToString();
                        break;
                    case StatType.PtsPaint:
                        stats = Util.GetDescription<StatType>(StatType.PtsPaint);
                        value = s.PtsPaint?.V1.ToString();
                        break;
                    case StatType.Assist:
                        stats = Util.GetDescription<StatType>(StatType.Assist);
                        value = s.Assists?.V1.ToString();
                        break;
                    case StatType.Rebound:
                        stats = Util.GetDescription<StatType>(StatType.Rebound);
                        value = s.Rebounds?.V1.ToString();
                        break;
                    // Any other StatType leaves both title and value as empty strings.
                    default:
                        break;
                }

                InformerStats.Logo = team.Logo;
                InformerStats.Name = name;
                InformerStats.Title = stats;
                InformerStats.Points = points;
                InformerStats.Value = value;
            }

            // Auto-close always forces Show to true, even if it was already shown, and schedules a
            // hide after Settings.FibaInformerStatsDuration milliseconds.
            if (autoClose)
            {
                // Cancelling the previous source stops its pending hide from closing this newer
                // show early.
                _informerStatsHide?.Cancel();
                // The task checks its own local source, so later replacement of the field does not
                // affect which cancellation it sees.
                var hide = _informerStatsHide = new CancellationTokenSource();
                InformerStats.Show = true;
                Log.Info("InformerStats.Show = true");
                Task.Run(() =>
                {
                    Thread.Sleep(Settings.FibaInformerStatsDuration);
                    if (hide.IsCancellationRequested) return;
                    InformerStats.Show = false;
                    Log.Info("InformerStats.Show = false");
                });
            }
            else
            {
                // Without auto-close the call is a plain toggle of visibility.
                InformerStats.Show = !InformerStats.Show;
            }
        }


        /// <summary>
        /// Each step updates only its own properties; a frame with a clock that fails to parse
        /// still updates teams and period.
        /// </summary>
        public void SetDataFrom(TBasketDataExt basketData)
        {
            SetGameTime(basketData.OBD.GameTime);
            SetInt24(basketData.Int24Time);
            Team1.SetData(basketData.OBD.LeftCommand);
            Team2.SetData(basketData.OBD.RightCommand);
            SetPeriod(basketData.OBD.Period);
        }

        /// <summary>
        /// Expects at least four digit chars, minutes then seconds, e.g. '0','7','3','0' builds
        /// "07:30" giving 7 min 30 s; text that does not parse as mm:ss leaves GameTimeTS
        /// unchanged.
        /// </summary>
        public void SetGameTime(char[] gameTime)
        {
            TimeSpan time;
            // The ToString on the second char makes the first + a string concatenation; two chars
            // alone would be added as numbers.
            if (TimeSpan.TryParseExact(
                gameTime[0] + gameTime[1].ToString() + ":" + gameTime[2] + gameTime[3], "mm\\:ss",
                null, out time)) GameTimeTS = time;
        }

        /// <summary>
        /// A numeric value is stored normalised, e.g. "024" becomes "24"; non-numeric text is
        /// stored raw unless it contains a '.', in which case Int24 keeps its previous value.
        /// </summary>
        public void SetInt24(char[] int24Time)
        {
            var s = new string(int24Time);
            if (int.TryParse(s, out var int24))
                Int24 = int24.ToString();
            else if (s.IndexOf(".") == -1) Int24 = s;
        }

        /// <summary>
        /// Maps a single period code to display text; '5', 'O' and 'o' all give "OT", '6' and '7'
        /// give "OT1" and "OT2".
        /// </summary>
        public void SetPeriod(char period)
        {
            switch (period)
            {
                case '1':
                    Period = "1st";
                    break;
                case '2':
                    Period = "2nd";
                    break;
                case '3':
                    Period = "3rd";
                    break;
                case '4':
                    Period = "4th";
                    break;
                case '5':
                case 'O':
                case 'o':
                    Period = "OT";
                    break;
                case '6':
                    Period = "OT1";
                    break;
                case '7':
                    Period = "OT2";
                    break;
                // Unmapped codes are shown as the raw character, e.g. '0' gives "0".
                default:
                    Period = period.ToString();
                    break;
            }
        }

        /// <summary>
        /// Raises MatchStatusChanged synchronously on the caller's thread; with no subscribers it
        /// does nothing.
        /// </summary>
        public void OnMatchStatusChanged(MatchStatus e)
        {
            MatchStatusChanged?.Invoke(this, e);
        }
    }
}
