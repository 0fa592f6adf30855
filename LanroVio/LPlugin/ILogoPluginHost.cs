/*
 * Describes, for COM interop, the host's side: two calls, matched by GUID, that each take and
 * return a BSTR string.
 */
namespace LPlugin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using LanroVio.VeldaTia.Enums;

    [ComImport]
    [Guid("573006E4-A4C6-4F24-B0D4-481F2FDF1D48")]
    [TypeIdentifier]
    public interface ILogoPluginHost
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExecuteAction([In][MarshalAs(UnmanagedType.BStr)] string request);

        /// <summary>
        /// Dispatch ID 204 here differs from the plugin's GetConfig, which uses 203, so late-bound
        /// callers must use the number from the interface they hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfig([In][MarshalAs(UnmanagedType.BStr)] string request);
    }
}
