/*
 * List input with a single Filter text and no paging fields.
 */
namespace Peltafen.Compliance.GddModule
{
    public class ItemsDescripcionInput
    {
        public string Filter { get; set; }
    }
}
