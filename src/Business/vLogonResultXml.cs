/*
 * An empty value type whose static constructor does nothing.
 */
namespace LorraVan.Business
{
    public struct vLogonResultXml
    {
        static vLogonResultXml()
        {
        }
    }
}
