/*
 * Maps both ways with Repositorio, so it serves as update input and for-edit output.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    [AutoMap(typeof(Repositorio))]
    public class RepositorioEditInput : NullableIdDto
    {
    }
}
