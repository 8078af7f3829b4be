
/*
 * Entity Framework context over users, products, admins and carts, connecting through the
 * configured connection string named Database1Entities4.
 */
namespace EAD_Pro1.Models
{
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;

    public partial class Database1Entities4 : DbContext
    {
        public Database1Entities4()
            : base("name=Database1Entities4")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Users and admins are keyed by Name, so saving a second record with an existing name
            // fails.
            modelBuilder.Entity<User>().HasKey(u => u.Name);
            modelBuilder.Entity<Admin>().HasKey(a => a.Name);
            // Product ids must be set before saving, since the database does not generate them.
            modelBuilder.Entity<Product>().Property(p => p.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
        }

        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<Admin> Admins { get; set; }
        public virtual DbSet<Cart> Carts { get; set; }
    }
}
