/*
 * Input that AutoMapper maps onto a Workflow; it carries only a nullable Id.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapTo(typeof(Workflow))]
    public class WorkflowEditInput : NullableIdDto
    {
    }
}
