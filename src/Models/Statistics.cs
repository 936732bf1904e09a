/*
 * Per-player or per-team stat sheet of bindable StatValue entries plus a points total and a
 * per-period score list. The constructor fixes each entry's kind: two-point, three-point and
 * free-throw entries carry percentages, while assists, rebounds, steals, turnovers and paint
 * points are plain counts. Game.ToggleInformerStats relies on that split, showing the full
 * ToString for shooting stats and only V1 for the rest.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using ScoreboardRENNOBEXStats.Helpers;

namespace ScoreboardRENNOBEXStats.Models
{
    public class Statistics : BindableBase
    {
        private int _sPoints;

        public int sPoints
        {
            get => _sPoints;
            set => SetProperty(ref _sPoints, value);
        }

        private StatValue _pts2;

        public StatValue Pts2
        {
            get => _pts2;
            set => SetProperty(ref _pts2, value);
        }

        private StatValue _pts3;

        public StatValue Pts3
        {
            get => _pts3;
            set => SetProperty(ref _pts3, value);
        }

        private StatValue _freeThrows;

        public StatValue FreeThrows
        {
            get => _freeThrows;
            set => SetProperty(ref _freeThrows, value);
        }

        private StatValue _assists;

        public StatValue Assists
        {
            get => _assists;
            set => SetProperty(ref _assists, value);
        }

        private StatValue _rebounds;

        public StatValue Rebounds
        {
            get => _rebounds;
            set => SetProperty(ref _rebounds, value);
        }

        private StatValue _steals;

        public StatValue Steals
        {
            get => _steals;
            set => SetProperty(ref _steals, value);
        }

        private StatValue _turnovers;

        public StatValue Turnovers
        {
            get => _turnovers;
            set => SetProperty(ref _turnovers, value);
        }

        private StatValue _ptsPaint;

        public StatValue PtsPaint
        {
            get => _ptsPaint;
            set => SetProperty(ref _ptsPaint, value);
        }

        /// <summary>
        /// Not written to XML; each instance starts with the four zeros set in the constructor.
        /// </summary>
        private ObservableCollection<int> _scoreByPeriods;

        [XmlIgnore]
        public ObservableCollection<int> ScoreByPeriods
        {
            get => _scoreByPeriods;
            set => SetProperty(ref _scoreByPeriods, value);
        }

        /// <summary>
        /// Every StatValue is created here, so a freshly built Statistics has no null entries and
        /// reads as zero.
        /// </summary>
        public Statistics()
        {
            Pts2 = new StatValue {IsPercent = true};
            Pts3 = new StatValue {IsPercent = true};
            FreeThrows = new StatValue {IsPercent = true};
            Assists = new StatValue();
            Rebounds = new StatValue();
            Steals = new StatValue();
            Turnovers = new StatValue();
            PtsPaint = new StatValue();
            // Starts with four zero slots, one per period index 0 to 3.
            ScoreByPeriods = new ObservableCollection<int> {0, 0, 0, 0};
        }
    }
}
