/*
 * Entity Framework context over the DefaultConnection connection string, exposing the four tables
 * the data classes read.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;
using cash_supervisores.Models;

namespace cash_supervisores.Data
{
    public class ApiDbContext:DbContext
    {
        public ApiDbContext():base("DefaultConnection")
        {
            // A null initializer stops EF from creating or checking the database schema.
            Database.SetInitializer<ApiDbContext>(null);
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Table names stay singular, so Usuario maps to table Usuario, not Usuarios.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.PluralizingTableNameConvention>();
        }
        public DbSet<ACC_Supervisores> ACC_Supervisores { get; set; }
        public DbSet<ACC_ClienteCasa> ACC_ClienteCasa { get; set; }
        public DbSet<Usuario> Usuario {  get; set; }
        public DbSet<ACC_GerentesZonales> ACC_GerentesZonales { get; set; }
    }
}
