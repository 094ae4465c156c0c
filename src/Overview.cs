/*
 * Holds one user's summary statistics, with a single row per UserID, filled by Form1's overview
 * stage.
 */
namespace valoscore_update
{
    public partial class Overview
    {
        public int UserID { get; set; }
        public int Wins { get; set; }
        public int Loses { get; set; }
        /// <summary>
        /// In hours: Form1 converts a seconds or minutes reading, so "45m" is stored as 0.75 and
        /// "30s" as 0.0083.
        /// </summary>
        public double Playtime { get; set; }
        public int Matches_Count { get; set; }
        public double DMGpRound { get; set; }
        public double KpD_Ratio { get; set; }
        public double Headshot_percentage { get; set; }
        public double Win_percentage { get; set; }
        public double KAST_percentage { get; set; }
        public double DDdeltapRound { get; set; }
        public int Kills { get; set; }
        public int Deaths { get; set; }
        public int Assists { get; set; }
        public double ScorepRound { get; set; }
        public double KAD_Ratio { get; set; }
        public double KillspRound { get; set; }
        public int Clutch_Count { get; set; }
        public int Flawless_Count { get; set; }
    
        public virtual User User { get; set; }
    }
}
