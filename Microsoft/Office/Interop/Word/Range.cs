/*
 * A span of a Word document given by its Start and End positions, with its plain Text and its
 * content as a WordOpenXML string.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("0002095E-0000-0000-C000-000000000046")]
    public interface Range
    {
        [DispId(3)]
        int Start { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        int End { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(0)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// A flat XML package string; an equation inside the range appears in it as OMML.
        /// </summary>
        [DispId(2000)]
        string WordOpenXML { [MethodImpl(MethodImplOptions.InternalCall), DispId(2000)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
