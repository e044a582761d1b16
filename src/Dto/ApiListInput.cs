/*
 * Api paging input: SkipCount and MaxResultCount, which must be at least 1.
 */
using Abp.Application.Services.Dto;

namespace Peltafen.Compliance.GddModule
{
    public class ApiListInput : PagedResultRequestDto
    {
    }
}
