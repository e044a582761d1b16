/*
 * Input that AutoMapper maps onto an Api; it carries only a nullable Id.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMapTo(typeof(Api))]
    public class ApiEditInput : NullableIdDto
    {
    }
}
