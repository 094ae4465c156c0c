/*
 * Holds one user's hit spread by body region, a percentage and a hit count for each, written by
 * Form1's accuracy stage.
 */
namespace valoscore_update
{
    public partial class Accuracy
    {
        public int UserID { get; set; }
        public double Head_percentage { get; set; }
        public int Head_hits { get; set; }
        public double Body_percentage { get; set; }
        public int Body_hits { get; set; }
        public double Legs_percentage { get; set; }
        public int Legs_hits { get; set; }
    
        public virtual User User { get; set; }
    }
}
