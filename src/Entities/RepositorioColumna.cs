/*
 * Tenant-bound entity linked to its Repositorio only through the RepositorioId value.
 */
using Abp.Domain.Entities;

namespace Peltafen.Compliance.GddModule.Entities
{
    public class RepositorioColumna : Entity, IMustHaveTenant
    {
        public int TenantId { get; set; }
        public int RepositorioId { get; set; }
    }
}
