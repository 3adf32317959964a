using Microsoft.EntityFrameworkCore;

namespace ZalmeTro.Models
{
    public class DatabaseContext : DbContext
    {
        public DatabaseContext(DbContextOptions<DatabaseContext> options)
            : base(options)
        { }

        public virtual DbSet<Table> Tables { get; set; } = null!;
        public virtual DbSet<MenuGoods> MenuGoods { get; set; } = null!;
        public virtual DbSet<GoodsDict> Goods { get; set; } = null!;
        public virtual DbSet<GoodsProperties> GoodsProperties { get; set; } = null!;
        public virtual DbSet<GoodsImages> GoodsImages { get; set; } = null!;
        public virtual DbSet<Menu> Menu { get; set; } = null!;
        public virtual DbSet<MenuGroup> MenuGroup { get; set; } = null!;
        public virtual DbSet<ObjectDict> Objects { get; set; } = null!;
        public virtual DbSet<PricesDict> Prices { get; set; } = null!;
        public virtual DbSet<GoodsModifiers> GoodsModifiers { get; set; } = null!;
        public virtual DbSet<Orders> Orders { get; set; } = null!;
        public virtual DbSet<OrdersDetails> OrdersDetails { get; set; } = null!;
        public virtual DbSet<UserDict> Users { get; set; } = null!;
        public virtual DbSet<ApplicationLog> ApplicationLog { get; set; } = null!;
        public virtual DbSet<OperationsDict> Operations { get; set; } = null!;
        public virtual DbSet<Quantities> Quantities { get; set; } = null!;
        public virtual DbSet<BarcodesDict> Barcodes { get; set; } = null!;
        public virtual DbSet<ExcisesDict> Excises { get; set; } = null!;
        public virtual DbSet<AttributesDict> Attributes { get; set; } = null!;
        public virtual DbSet<PricesGroupsDict> PricesGroups { get; set; } = null!;

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // Quantities, prices and sums are float columns in the LormeVan database.
            configurationBuilder.Properties<decimal>().HaveColumnType("float").HaveConversion<double>();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<MenuGoods>().HasKey(x => new { x.GoodID, x.MenuGroupID });
            modelBuilder.Entity<GoodsModifiers>().HasKey(x => new { x.GoodID, x.ModifierID });
            // Store is the stock view: one row per good, attribute and object.
            modelBuilder.Entity<Quantities>().HasKey(x => new { x.GoodID, x.AttributeID, x.ObjectID });
        }
    }
}
