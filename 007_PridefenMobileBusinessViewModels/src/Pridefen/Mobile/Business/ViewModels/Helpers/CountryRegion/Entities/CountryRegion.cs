/*
 * These are the targets for the country and region JSON that HelperCountryRegion reads; each
 * country holds a name, a short code and a list of Region entries.
 */
using System.Collections.Generic;

namespace Pridefen.Mobile.Business.ViewModels.Helpers.CountryRegion.Entities
{
    public class CountryRegion
    {
        public string CountryName { get; set; }
        public string CountryShortCode { get; set; }
        public List<Region> Regions { get; set; }
    }

    public class Region
    {
        public string Name { get; set; }
        public string ShortCode { get; set; }
    }

}
