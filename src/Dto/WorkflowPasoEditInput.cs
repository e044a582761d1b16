/*
 * Input mapped onto WorkflowPaso. A new WorkflowId on an existing id moves the step.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapTo(typeof(WorkflowPaso))]
    public class WorkflowPasoEditInput : NullableIdDto
    {
        public int WorkflowId { get; set; }
    }
}
