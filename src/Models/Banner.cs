/*
 * Holds one banner photo string; its setter writes the field directly rather than going through
 * SetProperty.
 */
using System.Xml.Serialization;
using ScoreboardRENNOBEXStats.Helpers;

namespace ScoreboardRENNOBEXStats.Models
{
    public class Banner : BindableBase
    {
        private string _photo;

        public string Photo
        {
            get => _photo;
            set => _photo = value;
        }
    }
}
