/*
 * A longitude/latitude pair in decimals, named lng and lat in Json.NET output.
 */
using Newtonsoft.Json;
namespace Wellazo.Geographies
{
    public struct Coordinate
    {
        [JsonProperty(PropertyName = "lng")]
        public decimal Longitude { get; set; }
        [JsonProperty(PropertyName = "lat")]
        public decimal Latitude { get; set; }

    }
}
