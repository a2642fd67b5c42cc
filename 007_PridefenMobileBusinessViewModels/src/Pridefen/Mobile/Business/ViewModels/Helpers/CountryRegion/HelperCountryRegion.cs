/*
 * Reads the JSON resource embedded in this assembly, named after the assembly name plus
 * .Resources.CountryRegionData.json, and deserializes it into CountryRegion entries with Json.NET,
 * afresh on each call.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Pridefen.Mobile.Business.ViewModels.Helpers.CountryRegion.Entities;

namespace Pridefen.Mobile.Business.ViewModels.Helpers.CountryRegion
{
    public class HelperCountryRegion
    {
        public static List<Entities.CountryRegion> GetCountryRegionData()
        {
            var assembly = typeof(HelperCountryRegion).GetTypeInfo().Assembly;
            // If no embedded resource has this exact name, the stream is null and the StreamReader
            // constructor throws.
            Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + ".Resources.CountryRegionData.json");
            var reader = new StreamReader(stream);
            var contents = reader.ReadToEnd();
            return JsonConvert.DeserializeObject<List<Entities.CountryRegion>>(contents);
        }
    }
}
