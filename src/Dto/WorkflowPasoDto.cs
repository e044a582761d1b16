/*
 * Read model of a WorkflowPaso from AutoMapper: id, tenant, and WorkflowId, the workflow that owns
 * the step.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapFrom(typeof(WorkflowPaso))]
    public class WorkflowPasoDto : EntityDto
    {
        public int TenantId { get; set; }
        public int WorkflowId { get; set; }
    }
}
