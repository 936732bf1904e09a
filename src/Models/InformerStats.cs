/*
 * Bindable contents of the stats overlay: a Show flag plus logo, name, title, points and value
 * text, each set through SetProperty. Game.ToggleInformerStats writes all five strings before
 * changing Show, so a binding sees the new content before the overlay becomes visible.
 */
using System.Xml.Serialization;
using ScoreboardRENNOBEXStats.Helpers;

namespace ScoreboardRENNOBEXStats.Models
{
    public class InformerStats : BindableBase
    {
        private bool _show;

        public bool Show
        {
            get => _show;
            set => SetProperty(ref _show, value);
        }

        private string _logo;

        public string Logo
        {
            get => _logo;
            set => SetProperty(ref _logo, value);
        }

        private string _name;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private string _title;

        public string Title
        {
            get =>_title;
            set => SetProperty(ref _title, value);
        }

        private string _points;

        public string Points
        {
            get => _points;
            set => SetProperty(ref _points, value);
        }

        private string _value;

        public string Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }


    }
}
