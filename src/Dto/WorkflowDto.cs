/*
 * Workflow read model from AutoMapper with creation audit fields and tenant id. Pasos holds its
 * steps, which GetWorkflow returns in the tests.
 */
using System.Collections.Generic;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapFrom(typeof(Workflow))]
    public class WorkflowDto : CreationAuditedEntityDto
    {
        public int TenantId { get; set; }
        public List<WorkflowPasoDto> Pasos { get; set; }
    }
}
