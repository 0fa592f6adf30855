/*
 * A COM interface type that adds no members to ILogoPluginHost.
 */
namespace LPlugin
{
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("573006E4-A4C6-4F24-B0D4-481F2FDF1D48")]
    [CoClass(typeof(object))]
    [TypeIdentifier]
    public interface LogoPluginHost : ILogoPluginHost
    {
    }
}
