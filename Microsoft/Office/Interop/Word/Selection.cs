/*
 * Describes Word's selection to COM by its GUID: the pictures and equations inside it, where it
 * ends, and pasting into it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("00020975-0000-0000-C000-000000000046")]
    public interface Selection
    {
        /// <summary>
        /// The collection counts from 1, so the first selected picture is InlineShapes[1].
        /// </summary>
        [DispId(319)]
        InlineShapes InlineShapes { [MethodImpl(MethodImplOptions.InternalCall), DispId(319)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(400)]
        OMaths OMaths { [MethodImpl(MethodImplOptions.InternalCall), DispId(400)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(4)]
        int End { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(210)]
        void Paste();
    }
}
