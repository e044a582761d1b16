/*
 * Empty list input class with no fields for paging or filtering.
 */
namespace Peltafen.Compliance.GddModule
{
    public class TiposDescripcionInput
    {
    }
}
