/*
 * A specific culture together with the region (country) it belongs to, so that a list of countries
 * can be bound, sorted and searched by the region's names.
 */
using System;
using System.Globalization;

namespace GarteRen.WF.Globalization
{
    [Serializable]
    public class FullCultureInfo : CultureInfo
    {
        private readonly RegionInfo _region;

        /// <summary>
        /// The culture culture with its region, e.g. pl-PL with Poland (POL).
        /// </summary>
        public FullCultureInfo(CultureInfo culture)
            : base(culture.Name)
        {
            _region = new RegionInfo(culture.Name);
        }

        /// <summary>
        /// The name of the region in the language of the user interface, e.g. "Poland".
        /// </summary>
        public string RegionDisplayName
        {
            get { return _region.DisplayName; }
        }

        /// <summary>
        /// The three-letter ISO 3166 code of the region, e.g. "POL".
        /// </summary>
        public string ThreeLetterISORegionName
        {
            get { return _region.ThreeLetterISORegionName; }
        }
    }
}
