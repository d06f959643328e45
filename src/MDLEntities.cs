/*
 * Entity Framework context exposing backups, expenses and users, whose model and database come
 * from the configuration entry named MDLEntities instead of code-first conventions.
 */
namespace MyDayLife.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class MDLEntities : DbContext
    {
        public MDLEntities()
            : base("name=MDLEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from building the model from these classes, so
            // the mapping must come from the designer model in the connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Backup> Backups { get; set; }
        public DbSet<Expense> Expenses { get; set; }
        public DbSet<User> Users { get; set; }
    }
}
