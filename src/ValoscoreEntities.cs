/*
 * Entity Framework context with one set per table; Form1 uses a single instance for every query
 * and save of a run.
 */
namespace valoscore_update
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class ValoscoreEntities : DbContext
    {
        public ValoscoreEntities()
            : base("name=ValoscoreEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throws if Entity Framework tries to build the model from these classes by
            // convention, so the model must come from the mapping named in the connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<Accuracy> Accuracies { get; set; }
        public virtual DbSet<Country> Countries { get; set; }
        public virtual DbSet<Match> Matches { get; set; }
        public virtual DbSet<Overview> Overviews { get; set; }
        public virtual DbSet<User> Users { get; set; }
    }
}
