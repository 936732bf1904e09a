/*
 * Bindable player record with id, shirt number kept as text, short and full names, points, fouls,
 * starter flag and its own Statistics instance, created per player. Players compare by shirt
 * number read as an integer, so sorting gives 4, 9, 10 rather than the text order 10, 4, 9.
 */
using System;
using System.Xml.Serialization;
using ScoreboardRENNOBEXStats.Helpers;

namespace ScoreboardRENNOBEXStats.Models
{
    public class Player : BindableBase, IComparable<Player>
    {
        private int _id;

        public int Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        private string _number;

        public string Number
        {
            get => _number;
            set => SetProperty(ref _number, value);
        }

        private string _name;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private string _nameFull;

        public string NameFull
        {
            get => _nameFull;
            set => SetProperty(ref _nameFull, value);
        }

        private int _points;

        public int Points
        {
            get => _points;
            set => SetProperty(ref _points, value);
        }

        private int _fouls;

        public int Fouls
        {
            get => _fouls;
            set => SetProperty(ref _fouls, value);
        }

        private bool _start5;

        public bool Start5
        {
            get => _start5;
            set => SetProperty(ref _start5, value);
        }

        private Statistics _stats = new Statistics();

        public Statistics Stats
        {
            get => _stats;
            set => SetProperty(ref _stats, value);
        }

        /// <summary>
        /// A null other sorts this player after it; Convert.ToInt32 turns a null Number into 0 and
        /// throws FormatException on non-numeric text, so every number compared must be numeric or
        /// null.
        /// </summary>
        public int CompareTo(Player that)
        {
            if (that == null) return 1;
            if (Convert.ToInt32(Number) > Convert.ToInt32(that.Number)) return 1;

            return Convert.ToInt32(Number) < Convert.ToInt32(that.Number) ? -1 : 0;
        }
    }
}
