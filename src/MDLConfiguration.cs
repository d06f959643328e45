namespace MyDayLife.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;
    
    // Registers the SQLite provider for MDLEntities: .NET has no <system.data> config section for it.
    public class MDLConfiguration : DbConfiguration
    {
        public MDLConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        }
    }
}
