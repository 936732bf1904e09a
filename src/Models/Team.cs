/*
 * Holds one team's name, logo, score, fouls, players and stats as bindable properties, so bound
 * views update only when a value actually changes. SelectedPlayer is left out of the saved XML.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using ScoreboardRENNOBEXStats.Helpers;

namespace ScoreboardRENNOBEXStats.Models
{
    public class Team : BindableBase
    {
        private string _name;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private string _logo;

        public string Logo
        {
            get => _logo;
            set => SetProperty(ref _logo, value);
        }

        private int _score;

        public int Score
        {
            get => _score;
            set => SetProperty(ref _score, value);
        }

        private int _fouls;

        public int Fouls
        {
            get => _fouls;
            set => SetProperty(ref _fouls, value);
        }

        private ObservableCollection<Player> _players = new ObservableCollection<Player>();

        public ObservableCollection<Player> Players
        {
            get => _players;
            set => SetProperty(ref _players, value);
        }

        private Player _selectedPlayer;

        [XmlIgnore]
        public Player SelectedPlayer
        {
            get => _selectedPlayer;
            set => SetProperty(ref _selectedPlayer, value);
        }

        private Statistics _stats = new Statistics();

        public Statistics Stats
        {
            get => _stats;
            set => SetProperty(ref _stats, value);
        }

        public void SetData(TCommand command)
        {
            // Fields are text such as " 21" for a score and "5" for fouls, and int.TryParse
            // accepts the leading space. A blank or non-numeric field leaves the old value, so a
            // garbled record never zeroes the score. Because SetProperty skips equal values, a
            // repeated score raises no change.
            if (int.TryParse(new string(command.Score), out var score))
                Score = score;
            if (int.TryParse(new string(command.Fouls), out var fouls))
                Fouls = fouls;
        }
    }
}
