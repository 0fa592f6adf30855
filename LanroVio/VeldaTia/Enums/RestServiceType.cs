/*
 * Two kinds of REST service; LogoObjectsRestService is 0, the default.
 */
namespace LanroVio.VeldaTia.Enums
{
    public enum RestServiceType
    {
        LogoObjectsRestService,
        NetOpenXRestService
    }
}
