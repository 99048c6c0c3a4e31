/*
 * Describes a PowerPoint shape to COM by its GUID, exposing only its tags, its alternative text
 * and its selection.
 */
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("91493479-5A91-11CF-8700-00AA0060263B")]
    public interface Shape
    {
        [DispId(2008)]
        Tags Tags { [MethodImpl(MethodImplOptions.InternalCall), DispId(2008)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The string crosses COM as a BSTR in both directions.
        /// </summary>
        [DispId(131)]
        string AlternativeText { [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(131)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// A call with no argument passes msoTrue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2011)]
        void Select([In] MsoTriState Replace = MsoTriState.msoTrue);
    }
}
