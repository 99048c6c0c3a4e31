/*
 * Describes a Word document to COM by its GUID, exposing its content controls, custom XML parts,
 * activation and ranges by position.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, TypeIdentifier, Guid("0002096B-0000-0000-C000-000000000046")]
    public interface Document
    {
        [DispId(530)]
        ContentControls ContentControls { [MethodImpl(MethodImplOptions.InternalCall), DispId(530)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(531)]
        Microsoft.Office.Core.CustomXMLParts CustomXMLParts { [MethodImpl(MethodImplOptions.InternalCall), DispId(531)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        void Activate();

        /// <summary>
        /// AddOrReplaceImageAtCursor passes selection.End as both Start and End, which gives a
        /// collapsed range where the picture goes in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2000)]
        Range Range([In, Optional] ref object Start, [In, Optional] ref object End);
    }
}
