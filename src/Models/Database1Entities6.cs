/*
 * Entity Framework Core context for users and events, using PostgreSQL with the config connection
 * string named Database1Entities6.
 */
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace testweb.Models
{
    public class Database1Entities6 : DbContext
    {
        public DbSet<User> Users { get; set; }
        public DbSet<Event> Events { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            // If that name is absent the indexer yields null, so reading ConnectionString throws.
            options.UseNpgsql(ConfigurationManager.ConnectionStrings["Database1Entities6"].ConnectionString);
        }
    }
}
