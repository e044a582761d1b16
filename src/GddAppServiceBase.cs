/*
 * Abstract ApplicationService base for the module's services, with no members of its own.
 */
using Abp.Application.Services;

namespace Peltafen.Compliance.GddModule
{
    public abstract class GddAppServiceBase : ApplicationService
    {
    }
}
