/*
 * A slide's shape collection, through which a picture file is placed on the slide and returned as
 * a new Shape.
 */
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, TypeIdentifier, Guid("91493475-5A91-11CF-8700-00AA0060263B")]
    public interface Shapes
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2013)]
        Shape AddPicture([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] MsoTriState LinkToFile, [In] MsoTriState SaveWithDocument, [In] float Left, [In] float Top, [In] float Width = -1f, [In] float Height = -1f);
    }
}
