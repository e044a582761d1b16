/*
 * Empty contract; IApplicationService lets ABP expose its implementers as HTTP controllers.
 */
using Abp.Application.Services;

namespace Peltafen.Compliance.GddModule
{
    public interface IGddAppService : IApplicationService
    {
    }
}
