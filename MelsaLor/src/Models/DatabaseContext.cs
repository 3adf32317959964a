using Microsoft.EntityFrameworkCore;

namespace MelsaLor.Models
{
    public class DatabaseContext : DbContext
    {
        public DatabaseContext(DbContextOptions<DatabaseContext> options)
            : base(options)
        { }

        public virtual DbSet<Good> Goods { get; set; } = null!;
        public virtual DbSet<GoodBarcode> GoodsBarcodes { get; set; } = null!;

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Good>().HasOne(g => g.GoodImage).WithOne().HasForeignKey<GoodImage>(i => i.GoodID);
            // GoodsImages holds one row per attribute of a good; the good's own image is the one
            // without an attribute.
            modelBuilder.Entity<GoodImage>().HasQueryFilter(i => i.AttributeID == 0);
            // Store is the stock view: one row per good, attribute and object.
            modelBuilder.Entity<Store>().HasKey(s => new { s.GoodID, s.AttributeID, s.ObjectID });
        }
    }
}
