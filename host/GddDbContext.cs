/*
 * Entity Framework Core context that Program registers for each request over SQLite. Each DbSet
 * maps one entity type to its table, and GddRepository reads and writes entities through
 * Set<TEntity>() of this context.
 */
using Microsoft.EntityFrameworkCore;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule.Host
{
    public class GddDbContext : DbContext
    {
        public GddDbContext(DbContextOptions<GddDbContext> options)
            : base(options)
        {
        }

        public DbSet<Api> Apis { get; set; }
        public DbSet<Formulario> Formularios { get; set; }
        public DbSet<Workflow> Workflows { get; set; }
        public DbSet<WorkflowPaso> WorkflowPasos { get; set; }
        public DbSet<Repositorio> Repositorios { get; set; }
        public DbSet<RepositorioColumna> RepositorioColumnas { get; set; }
        public DbSet<TipoDescripcion> TiposDescripcion { get; set; }
        public DbSet<ItemDescripcion> ItemsDescripcion { get; set; }
    }
}
