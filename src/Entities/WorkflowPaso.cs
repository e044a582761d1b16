/*
 * Tenant-bound entity for one step, linked to its Workflow only through WorkflowId.
 */
using Abp.Domain.Entities;

namespace Peltafen.Compliance.GddModule.Entities
{
    public class WorkflowPaso : Entity, IMustHaveTenant
    {
        public int TenantId { get; set; }
        public int WorkflowId { get; set; }
    }
}
