using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// The running Word, reached through its ProgID Word.Application or started by its class id.
    /// ActiveDocument and Selection raise a COM error while no document is open.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("00020970-0000-0000-C000-000000000046")]
    public interface Application
    {
        [DispId(6)]
        Documents Documents { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(3)]
        Document ActiveDocument { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        Selection Selection { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(24)]
        string Version { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(23)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(301)]
        void Activate();

        /// <summary>
        /// Read and set as a WdWindowState: normal, maximize or minimize.
        /// </summary>
        [DispId(1030)]
        WdWindowState WindowState { [MethodImpl(MethodImplOptions.InternalCall), DispId(1030)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1030)] [param: In] set; }

        /// <summary>
        /// Gives a Window whose one declared member is Hwnd.
        /// </summary>
        [DispId(4)]
        Window ActiveWindow { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1105)]
        void Quit([In, Optional] ref object SaveChanges, [In, Optional] ref object OriginalFormat, [In, Optional] ref object RouteDocument);
    }
}
