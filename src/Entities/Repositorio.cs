/*
 * Tenant-bound entity with an int key and no other fields.
 */
using Abp.Domain.Entities;

namespace Peltafen.Compliance.GddModule.Entities
{
    public class Repositorio : Entity, IMustHaveTenant
    {
        public int TenantId { get; set; }
    }
}
