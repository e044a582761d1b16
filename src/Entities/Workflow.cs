/*
 * Tenant-bound entity with an int key and creation time and creator, nothing more.
 */
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;

namespace Peltafen.Compliance.GddModule.Entities
{
    public class Workflow : CreationAuditedEntity, IMustHaveTenant
    {
        public int TenantId { get; set; }
    }
}
