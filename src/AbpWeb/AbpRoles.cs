/*
 * Empty class in the AbpWeb namespace that declares no members.
 */
namespace AbpWeb
{
    public class AbpRoles
    {
    }
}
