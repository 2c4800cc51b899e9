/*
 * Declares a COM helper that turns a version string, passed as a null-terminated UTF-16 pointer,
 * into one 64-bit number.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.Setup.Configuration {
    [ComImport]
    [Guid("42B21B78-6192-463E-87BF-D577838F1D5C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISetupHelper {
        ulong ParseVersion(
            [In, MarshalAs(UnmanagedType.LPWStr)] string version);
    }
}
