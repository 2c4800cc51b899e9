/*
 * Binds the setup configuration COM object to an interface whose only callable member enumerates
 * all instances.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.Setup.Configuration {
    [ComImport]
    [Guid("26AAB78C-4A60-49D6-AF3B-3C35BC93365D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISetupConfiguration2 {
        /// <summary>
        /// These placeholders keep EnumAllInstances in its vtable slot, because COM slots follow
        /// declaration order.
        /// </summary>
        void Empty1();
        void Empty2();
        void Empty3();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumSetupInstances EnumAllInstances();
    }
}
