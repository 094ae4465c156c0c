/*
 * One recent match of a user: its date and time, the two scores in page order and the result text
 * that Form1 derives from them.
 */
namespace valoscore_update
{
    using System;
    
    public partial class Match
    {
        public int MatchID { get; set; }
        public int UserID { get; set; }
        public System.DateTime MatchDateHour { get; set; }
        public int MatchScoreLeft { get; set; }
        public int MatchScoreRight { get; set; }
        public string MatchConclusion { get; set; }
    
        public virtual User User { get; set; }
    }
}
