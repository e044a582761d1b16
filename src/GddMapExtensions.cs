/*
 * List mapping helpers for Api, Formulario and Workflow. Each passes the whole list to the given
 * ABP IObjectMapper, which applies the AutoMapFrom maps declared on the matching DTO, and returns
 * the list of DTOs it produces.
 */
using System.Collections.Generic;
using Abp.ObjectMapping;
using Peltafen.Compliance.GddModule.Entities;

namespace Peltafen.Compliance.GddModule
{
    public static class GddMapExtensions
    {
        public static List<ApiDto> MapToDtos(this List<Api> apis, IObjectMapper objectMapper)
        {
            return objectMapper.Map<List<ApiDto>>(apis);
        }

        public static List<FormularioDto> MapToDtos(this List<Formulario> formularios, IObjectMapper objectMapper)
        {
            return objectMapper.Map<List<FormularioDto>>(formularios);
        }

        public static List<WorkflowDto> MapToDtos(this List<Workflow> workflows, IObjectMapper objectMapper)
        {
            return objectMapper.Map<List<WorkflowDto>>(workflows);
        }
    }
}
