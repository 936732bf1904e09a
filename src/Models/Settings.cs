/*
 * Bindable application settings serialized inside Game, covering the feed connection, what to load
 * from it, and overlay timing and flags. Because XmlSerializer builds the object with these field
 * initializers, any element missing from a saved file keeps the default shown here.
 */
using ScoreboardRENNOBEXStats.Helpers;

namespace ScoreboardRENNOBEXStats.Models
{
    public class Settings : BindableBase
    {
        /// <summary>
        /// Feed connection defaults to the loopback host and the fixed port below.
        /// </summary>
        private string _fibaHostAddress = "127.0.0.1";
        private int _fibaPort = 7677;
        /// <summary>
        /// Loading of referees, team data and players is on by default.
        /// </summary>
        private bool _fibaIsLoadReferee = true;
        private bool _fibaIsLoadTeamData = true;
        private bool _fibaIsLoadPlayer = true;
        private bool _fibaShowInformerStats = true;
        /// <summary>
        /// Read by Game.ToggleInformerStats and passed to Thread.Sleep, so it is in milliseconds:
        /// 3000 keeps the overlay up for 3 seconds.
        /// </summary>
        private int _fibaInformerStatsDuration = 3000;
        /// <summary>
        /// Automatic overlays on game start, leaders and score by periods default to off; their
        /// durations keep the values below.
        /// </summary>
        private bool _fibaShowAutoInformersOnStartGame;
        private int _fibaAutoInformersOnStartGameDuration = 8000;
        private bool _fibaShowAutoLeaders;
        private int _fibaAutoLeadersDuration = 10000;
        private bool _fibaShowAutoScoreByPeriods;
        /// <summary>
        /// Message logging is on by default.
        /// </summary>
        private bool _fibaLogMessages = true;
        /// <summary>
        /// Both view toggles default to false.
        /// </summary>
        private bool _isViewGameTime;
        private bool _isViewInt24;

        public string FibaHostAddress
        {
            get => _fibaHostAddress;
            set => SetProperty(ref _fibaHostAddress, value);
        }

        public int FibaPort
        {
            get => _fibaPort;
            set => SetProperty(ref _fibaPort, value);
        }

        public bool FibaIsLoadReferee
        {
            get => _fibaIsLoadReferee;
            set => SetProperty(ref _fibaIsLoadReferee, value);
        }

        public bool FibaIsLoadTeamData
        {
            get => _fibaIsLoadTeamData;
            set => SetProperty(ref _fibaIsLoadTeamData, value);
        }

        public bool FibaIsLoadPlayer
        {
            get => _fibaIsLoadPlayer;
            set => SetProperty(ref _fibaIsLoadPlayer, value);
        }

        public bool FibaShowInformerStats
        {
            get => _fibaShowInformerStats;
            set => SetProperty(ref _fibaShowInformerStats, value);
        }

        public int FibaInformerStatsDuration
        {
            get => _fibaInformerStatsDuration;
            set => SetProperty(ref _fibaInformerStatsDuration, value);
        }

        public bool FibaShowAutoInformersOnStartGame
        {
            get => _fibaShowAutoInformersOnStartGame;
            set => SetProperty(ref _fibaShowAutoInformersOnStartGame, value);
        }

        public int FibaAutoInformersOnStartGameDuration
        {
            get => _fibaAutoInformersOnStartGameDuration;
            set => SetProperty(ref _fibaAutoInformersOnStartGameDuration, value);
        }

        public bool FibaShowAutoLeaders
        {
            get => _fibaShowAutoLeaders;
            set => SetProperty(ref _fibaShowAutoLeaders, value);
        }

        public int FibaAutoLeadersDuration
        {
            get => _fibaAutoLeadersDuration;
            set => SetProperty(ref _fibaAutoLeadersDuration, value);
        }

        public bool FibaShowAutoScoreByPeriods
        {
            get => _fibaShowAutoScoreByPeriods;
            set => SetProperty(ref _fibaShowAutoScoreByPeriods, value);
        }

        public bool FibaLogMessages
        {
            get => _fibaLogMessages;
            set => SetProperty(ref _fibaLogMessages, value);
        }

        public bool IsViewGameTime
        {
            get => _isViewGameTime;
            set => SetProperty(ref _isViewGameTime, value);
        }

        public bool IsViewInt24
        {
            get => _isViewInt24;
            set => SetProperty(ref _isViewInt24, value);
        }
    }
}
