/*
 * Describes, for COM interop, the calls made on a plugin: one hands it a host object, and the rest
 * send or return strings for actions, config, events, widgets and plugin metadata.
 */
namespace LPlugin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using LanroVio.VeldaTia.Enums;

    /// <summary>
    /// ComImport with TypeIdentifier makes this an embeddable interop type: the runtime treats any
    /// interface with this GUID as the same type, and calls go to the underlying COM object instead
    /// of to .NET code.
    /// </summary>
    [ComImport]
    [Guid("658F501B-157F-4A24-B73F-1852393917C5")]
    [TypeIdentifier]
    public interface ILogoPlugin
    {
        /// <summary>
        /// The DispIds give late-bound IDispatch callers fixed member numbers, 201 through 210 in
        /// declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        void SetHost([In][MarshalAs(UnmanagedType.Interface)] LogoPluginHost host);

        /// <summary>
        /// Strings cross the boundary as COM BSTRs in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(202)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExecuteAction([In][MarshalAs(UnmanagedType.BStr)] string request);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfig([In][MarshalAs(UnmanagedType.BStr)] string request);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(204)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        int GetVersion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExtension([In][MarshalAs(UnmanagedType.BStr)] string request);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(207)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetApiKey([In][MarshalAs(UnmanagedType.BStr)] string request);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OnEvent([In][MarshalAs(UnmanagedType.BStr)] string request);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(209)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWidgets();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ShowWidget([In][MarshalAs(UnmanagedType.BStr)] string request);
    }
}
