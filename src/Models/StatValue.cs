/*
 * One stat entry: V1 alone for counts, or V1 made of V2 with a rounded percentage when IsPercent
 * is set. V1 and V2 setters also announce Percent, because Percent is computed from them.
 */
using System;
using System.Xml.Serialization;
using ScoreboardRENNOBEXStats.Helpers;

namespace ScoreboardRENNOBEXStats.Models
{
    public class StatValue : BindableBase
    {
        private bool _isPercent;

        [XmlAttribute("IsPercent")]
        public bool IsPercent
        {
            get => _isPercent;
            set => SetProperty(ref _isPercent, value);
        }

        private int _v1;

        [XmlAttribute("V1")]
        public int V1
        {
            get => _v1;
            set
            {
                SetProperty(ref _v1, value);
                OnPropertyChanged("Percent");
            }
        }

        private int _v2;

        [XmlAttribute("V2")]
        public int V2
        {
            get => _v2;
            set
            {
                SetProperty(ref _v2, value);
                OnPropertyChanged("Percent");
            }
        }

        /// <summary>
        /// V2 of zero is treated as 1, so 3 of 0 shows "300%"; 5 of 10 gives "50%"; Math.Round
        /// rounds half to even, so 1 of 8 (12.5) shows "12%".
        /// </summary>
        [XmlIgnore]
        public string Percent =>
            _isPercent ? $"{Math.Round((double) _v1 / (_v2 == 0 ? 1 : _v2) * 100)}%" : string.Empty;

        /// <summary>
        /// Percent entries read as "made/attempted  pct", e.g. "5/10  50%"; others give only V1.
        /// </summary>
        public override string ToString()
        {
            if (IsPercent == false)
                return V1.ToString();

            return $"{V1}/{V2}  {Percent}";
        }
    }
}
