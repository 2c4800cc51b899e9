/*
 * Describes one setup instance over COM and returns its id, path, version and display name as
 * managed strings marshaled from BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.Setup.Configuration {
    [ComImport]
    [Guid("B41463C3-8866-43B5-BC33-2B0676F7F42E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISetupInstance {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetInstanceId();
        /// <summary>
        /// These unused slots keep GetInstallationPath and the later methods at their vtable
        /// positions.
        /// </summary>
        void Empty1();
        void Empty2();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetInstallationPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetInstallationVersion();
        /// <summary>
        /// Callers that omit lcid pass 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayName([In, MarshalAs(UnmanagedType.U4)] int lcid = 0);
    }
}
