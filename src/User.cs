/*
 * A tracked player: the Username and RiotID that build the profile URLs, and the favourite agent,
 * view count and update time that Form1 fills in.
 */
namespace valoscore_update
{
    using System;
    using System.Collections.Generic;
    
    public partial class User
    {
        public User()
        {
            // Starts Matches as an empty set, so a newly built User never has a null collection.
            this.Matches = new HashSet<Match>();
        }
    
        public int UserID { get; set; }
        public string Username { get; set; }
        public string RiotID { get; set; }
        public string UserCountry { get; set; }
        public int ViewsCount { get; set; }
        public byte[] UserFavAgent { get; set; }
        public string FavAgentName { get; set; }
        public string FavAgentRole { get; set; }
        public Nullable<System.DateTime> DateUpdateInfo { get; set; }
    
        public virtual Accuracy Accuracy { get; set; }
        public virtual ICollection<Match> Matches { get; set; }
        public virtual Overview Overview { get; set; }
    }
}
