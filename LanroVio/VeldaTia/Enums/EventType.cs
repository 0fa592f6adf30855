/*
 * An enumeration with a single member, FormNew, valued zero.
 */
namespace LanroVio.VeldaTia.Enums
{
    public enum EventType
    {
        FormNew = 0
    }
}
