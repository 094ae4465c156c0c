/*
 * Pairs a country ID with its two-letter code and name.
 */
namespace valoscore_update
{
    public partial class Country
    {
        public int CountryID { get; set; }
        public string Alpha_2 { get; set; }
        public string CountryName { get; set; }
    }
}
