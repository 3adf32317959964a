/*
 * Entity Framework Core context over the sales database. Each DbSet reads one table through a
 * keyless model class, and every decimal property in the model is stored as a float column and
 * converted through double.
 */
using Microsoft.EntityFrameworkCore;

namespace AlteTix.Models
{
    public class DatabaseContext : DbContext
    {
        public DatabaseContext()
        {
        }

        /// <summary>
        /// Constructor used by dependency injection, which passes in the provider and connection
        /// configured at startup.
        /// </summary>
        public DatabaseContext(DbContextOptions<DatabaseContext> options)
            : base(options)
        { }

        public virtual DbSet<object> list { get; set; } = null!;
        public virtual DbSet<ObjectDict> Objects { get; set; } = null!;
        public virtual DbSet<OperationsDict> Operations { get; set; } = null!;
        public virtual DbSet<PaymentsDict> Payments { get; set; } = null!;

        public virtual DbSet<GoodsDict> Goods { get; set; } = null!;
        public virtual DbSet<OperTypeDict> OperType { get; set; } = null!;
        public virtual DbSet<PayTypeDict> PayType { get; set; } = null!;

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Without HasNoKey the model would fail to build, because object has no key property.
            modelBuilder.Entity<object>().HasNoKey();
        }

        /// <summary>
        /// Quantities, prices and sums are float columns in the LormeVan database.
        /// </summary>
        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // Values pass through double, so a decimal such as 0.1 reads back as the nearest
            // double rather than as an exact decimal.
            configurationBuilder.Properties<decimal>().HaveColumnType("float").HaveConversion<double>();
        }

    }
}
