/*
 * The inline pictures within a selection: how many there are, each one by index, and adding a
 * picture from a file at a range.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Indexed from 1, as in Word.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("000209A9-0000-0000-C000-000000000046")]
    public interface InlineShapes
    {
        /// <summary>
        /// Valid indexes for the indexer run from 1 to Count; with a Count of 0 there are none.
        /// </summary>
        [DispId(2)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(0)]
        InlineShape this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        InlineShape AddPicture([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional] ref object LinkToFile, [In, Optional] ref object SaveWithDocument, [In, Optional] ref object Range);
    }
}
