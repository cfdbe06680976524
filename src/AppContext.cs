/*
 * Entity Framework context over the "DefaultConnection" database, exposing Termine rows with
 * database initialization turned off.
 */
using System.Data.Entity;

namespace DirectoryV02
{
    internal class AppContext : DbContext
    {
        public AppContext() : base("DefaultConnection" ) {
            Database.SetInitializer<AppContext>(null);
        }
        public DbSet<Termine> Termines { get; set; }
    }
}
